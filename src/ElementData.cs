/// <summary>
/// A snapshot of an element for the view: its token, cell and descriptor at the time it was made.
/// </summary>
public sealed class ElementData
{
    public Token token;
    public CellRC rc;
    public ElementDescriptor descriptor;

    public ElementData(Token token, CellRC rc, ElementDescriptor descriptor)
    {
        this.token = token;
        this.rc = rc;
        this.descriptor = descriptor;
    }
}
