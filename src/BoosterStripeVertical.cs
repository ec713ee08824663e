/// <summary>
/// Clears the booster and hits its column from row 0 up to the first row number that no board cell
/// uses.
/// </summary>
public sealed class BoosterStripeVertical : BoosterCommand
{
    public override bool activate(IBoostable booster, IElement activator = null)
    {
        CellRC rc = ((IElement)booster).RC;
        CellRCList cellList = new CellRCList(9);
        for (rc.row = 0; grid.hasRow(rc.row); rc.row++)
        {
            cellList.Add(rc);
        }
        return hitFromBooster(booster, cellList);
    }
}
