public abstract class BoosterCommand : MatchGameCommand
{
    [Inject]
    public ElementCreator elementCreator { get; set; }

    public abstract bool activate(IBoostable booster, IElement activator = null);

    protected IBoostable getActiveBooster(IElement activator)
    {
        return activator as IBoostable;
    }

    /// <summary>
    /// A booster clears itself by hitting its own cell, only while it is LIVE.
    /// </summary>
    protected bool clearBooster(IBoostable booster)
    {
        IElement element = booster as IElement;
        if (element != null && element.Status == ElementStatus.LIVE)
        {
            grid.hitCell(element.RC, booster);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the booster, then hits the cells it reaches.
    /// </summary>
    protected bool hitFromBooster(IBoostable booster, CellRCList cellList)
    {
        clearBooster(booster);
        grid.hitCells(cellList, booster);
        return true;
    }
}
