/*
 * Plays a hand booster aimed at an element. It finds the element by token, runs the hand booster's
 * command, takes one booster from the stock and clears the selection.
 */
using strange.extensions.injector.api;

public class HandBoosterClearCommand : MatchGameCommand
{
    [Inject]
    public IInjectionBinder injectionBinder { get; set; }

    [Inject]
    public HandBoosterSelection handBoosterSelection { get; set; }

    public void Execute(BoosterType boosterType, Token elementToken)
    {
        // Stays null when no top element has the token.
        IElement target = null;
        grid.forEachTop(element =>
        {
            if (element.Token == elementToken)
            {
                target = element;
            }
        });

        IHandBooster handBooster = injectionBinder.GetInstance<IHandBooster>(boosterType);
        handBooster.booster.activate(handBooster, target);
        player.DecreaseBoosterAsset(boosterType);
        handBoosterSelection.Value = BoosterType.NONE;
    }
}
