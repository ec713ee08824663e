/*
 * A list of board coordinates, presized to the given capacity.
 */
using System.Collections.Generic;

public class CellRCList : List<CellRC>
{
    public CellRCList(int capacity) : base(capacity)
    {
    }
}
