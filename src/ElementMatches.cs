/*
 * The elements of one match with their shape; the match succeeds from three elements on.
 */
using System.Collections.Generic;

public class ElementMatches : List<IElement>
{
    public ElementMatches(MatchShape shape)
    {
        Shape = shape;
    }

    public MatchShape Shape { get; private set; }

    public bool Success
    {
        get { return Count >= 3; }
    }
}
