/// <summary>
/// Buys boosters with gems: when the player holds at least the price, it deducts the price and adds
/// the amount to that booster's stock.
/// </summary>
public sealed class BoosterPurchaseCommand
{
    [Inject]
    public IPlayer player { get; set; }

    public void Execute(BoosterItemData data)
    {
        // Without enough gems nothing changes.
        if (player.Gem >= data.gemAmount)
        {
            player.Gem -= data.gemAmount;
            player.IncreaseBoosterAsset(data.type, data.amount);
        }
    }
}
