/// <summary>
/// A coloured element carrying a booster type; its descriptor is BOOSTER with the type's number as
/// the variant, so SQUARE gives 4.
/// </summary>
public sealed class ElementBooster : ElementAbstract, IBoostable
{
    public ElementBooster(BoosterType boosterType, ElementColor color) : base(color)
    {
        BoosterType = boosterType;
    }

    public BoosterType BoosterType { get; private set; }

    protected override ElementDescriptor Descriptor
    {
        get { return new ElementDescriptor(ElementType.BOOSTER, Color, (int)BoosterType); }
    }
}
