public interface IElement
{
    Token Token { get; }
    CellRC RC { get; }
    /// <summary>
    /// The cell the grid last put the element in.
    /// </summary>
    CellHolder Holder { get; set; }
    ElementStatus Status { get; set; }
    /// <summary>
    /// Rises each time the grid puts an element in a cell, so the most recently placed has the highest.
    /// </summary>
    int Stated { get; set; }
    void clear(bool animate);
    ElementData toElementData();
}
