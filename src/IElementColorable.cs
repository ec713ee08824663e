/// <summary>
/// An element's colour; the board printer reads every element through it.
/// </summary>
public interface IElementColorable
{
    ElementColor Color { get; }
}
