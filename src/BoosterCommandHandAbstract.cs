/*
 * Base for booster commands that store the booster and activator, then play the effect as a
 * coroutine on the game root while activate reports true at once.
 */
using System.Collections;

public abstract class BoosterCommandHandAbstract : BoosterCommand
{
    protected IBoostable booster;
    protected IElement activator;

    public override bool activate(IBoostable booster, IElement activator = null)
    {
        this.booster = booster;
        this.activator = activator;
        StartCoroutine(OnActivated());
        return true;
    }

    protected abstract IEnumerator OnActivated();
}
