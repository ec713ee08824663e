/// <summary>
/// The plain coloured element, with no behaviour beyond its base.
/// </summary>
public sealed class ElementSimple : ElementSimpleAbstract
{
    public ElementSimple(ElementColor color) : base(color)
    {
    }
}
