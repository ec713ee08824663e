public sealed class CellHolder
{
    public CellHolder(CellRC rc)
    {
        RC = rc;
    }

    public CellRC RC { get; private set; }

    /// <summary>
    /// The top element of the cell, null when the cell is empty.
    /// </summary>
    public IElement Element { get; set; }
}
