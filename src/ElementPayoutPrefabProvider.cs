/// <summary>
/// After injection, this loads the element-payout-view prefab as the default prefab.
/// </summary>
public sealed class ElementPayoutPrefabProvider : PrefabProviderAbstract
{
    [PostConstruct]
    public void postConstruct()
    {
        defaultPrefab = LoadPrefab("element-payout-view");
    }
}
