/// <summary>
/// What every coloured element on the board shares: its token, cell, status and colour.
/// </summary>
public abstract class ElementAbstract : IElement, IElementColorable
{
    private Token token = new Token();

    protected ElementAbstract(ElementColor color)
    {
        Color = color;
    }

    public Token Token { get { return token; } }
    public CellRC RC { get { return Holder.RC; } }
    public CellHolder Holder { get; set; }
    public ElementStatus Status { get; set; }
    public int Stated { get; set; }
    public ElementColor Color { get; private set; }

    protected abstract ElementDescriptor Descriptor { get; }

    /// <summary>
    /// The element stays in its cell as CLEARED until the grid empties or refills that cell.
    /// </summary>
    public void clear(bool animate)
    {
        Status = ElementStatus.CLEARED;
    }

    public ElementData toElementData()
    {
        return new ElementData(token, RC, Descriptor);
    }
}
