/// <summary>
/// Holds one booster type in a static field shared by every caller.
/// </summary>
public class NewBoosterShopView
{
	public static BoosterType boosterType;
}
