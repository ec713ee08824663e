/*
 * A hand booster of type HUMMER whose command is injected under the HUMMER key.
 */
using strange.extensions.injector.impl;

public class HandBoosterHummer : HandBoosterAbstract
{
    public HandBoosterHummer() : base(BoosterType.HUMMER) {   }

    [Inject(BoosterType.HUMMER)]
    public override BoosterCommand booster { get; set; }
}
