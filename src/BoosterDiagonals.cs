public sealed class BoosterDiagonals : BoosterCommand
{
    public override bool activate(IBoostable booster, IElement activator = null)
    {
        CellRC rc = ((IElement)booster).RC;
        CellRCList cellList = new CellRCList(18);
        // Both diagonals through the booster's cell; cells off the board are skipped by the grid.
        for (int row = 0; grid.hasRow(row); row++)
        {
            cellList.Add(new CellRC(row, rc.column + row - rc.row));
            cellList.Add(new CellRC(row, rc.column - row + rc.row));
        }
        return hitFromBooster(booster, cellList);
    }
}
