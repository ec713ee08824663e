/// <summary>
/// Anything that carries a booster type, on the board or in hand.
/// </summary>
public interface IBoostable
{
    BoosterType BoosterType { get; }
}
