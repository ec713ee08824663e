/// <summary>
/// Clears the booster and hits its row from column 0 up to the first column number that no board
/// cell uses.
/// </summary>
public sealed class BoosterStripeHorizontal : BoosterCommand
{
    public override bool activate(IBoostable booster, IElement activator = null)
    {
        CellRC rc = ((IElement)booster).RC;
        CellRCList cellList = new CellRCList(9);
        for (rc.column = 0; grid.hasColumn(rc.column); rc.column++)
        {
            cellList.Add(rc);
        }
        return hitFromBooster(booster, cellList);
    }
}
