/*
 * A list of elements, presized to the given capacity.
 */
using System.Collections.Generic;

public class ElementList : List<IElement>
{
    public ElementList(int capacity) : base(capacity)
    {
    }
}
