/// <summary>
/// An immutable shop item: how many boosters of one type are sold, and for how many gems.
/// </summary>
public sealed class BoosterItemData
{
    public readonly BoosterType type;
    public readonly int amount;
    public readonly int gemAmount;

    public BoosterItemData(BoosterType type, int amount, int gemAmount)
    {
        this.type = type;
        this.amount = amount;
        this.gemAmount = gemAmount;
    }
}
