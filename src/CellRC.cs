/*
 * A board coordinate by row and column; the Vector2 casts map x to column and y to row.
 */
using UnityEngine;

public struct CellRC
{
    public int row;
    public int column;

    public CellRC(int row, int column)
    {
        this.row = row;
        this.column = column;
    }

    public static explicit operator Vector2(CellRC rc)
    {
        return new Vector2(rc.column, rc.row);
    }

    public static explicit operator CellRC(Vector2 position)
    {
        // The cast truncates: Vector2(2.7, 1.9) gives row 1, column 2.
        return new CellRC((int)position.y, (int)position.x);
    }
}
