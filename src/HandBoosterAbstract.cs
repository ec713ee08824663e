/// <summary>
/// Base of hand boosters: it fixes the booster type at construction and leaves the command property
/// to subclasses.
/// </summary>
public abstract class HandBoosterAbstract : IHandBooster
{
    protected HandBoosterAbstract(BoosterType boosterType)
    {
        BoosterType = boosterType;
    }

    public BoosterType BoosterType { get; private set; }

    public abstract BoosterCommand booster { get; set; }
}
