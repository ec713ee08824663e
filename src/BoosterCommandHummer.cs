/*
 * The Hummer hand booster hits only the activator's cell and then finishes after one frame.
 */
using System.Collections;

public sealed class BoosterCommandHummer : BoosterCommandHandAbstract
{
    protected override IEnumerator OnActivated()
    {
        grid.hitCell(activator.RC, booster);
        yield return null;
    }
}
