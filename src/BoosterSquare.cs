/// <summary>
/// Clears the booster, then hits the 3x3 block centred on its cell; for a booster at (0,0) the grid
/// skips the five cells off the board.
/// </summary>
public sealed class BoosterSquare : BoosterCommand
{
    public override bool activate(IBoostable booster, IElement activator = null)
    {
        CellRC rc = ((IElement)booster).RC;
        CellRCList cellList = new CellRCList(9);
        for (int row = rc.row - 1; row <= rc.row + 1; row++)
        {
            for (int column = rc.column - 1; column <= rc.column + 1; column++)
            {
                cellList.Add(new CellRC(row, column));
            }
        }
        return hitFromBooster(booster, cellList);
    }
}
