/// <summary>
/// Base of plain elements: descriptor type SIMPLE with variant 0; findReplaceableElements picks
/// only these.
/// </summary>
public abstract class ElementSimpleAbstract : ElementAbstract
{
    protected ElementSimpleAbstract(ElementColor color) : base(color)
    {
    }

    protected override ElementDescriptor Descriptor
    {
        get { return new ElementDescriptor(ElementType.SIMPLE, Color, 0); }
    }
}
