/*
 * Applies the selected hand booster to a tapped element through handBoosterClearCommand. While a
 * tutorial is active, it applies the booster only when the current step is an element-targeted
 * booster step listing that token, and it hides the tutorial in that case.
 */
using System.Linq;

public sealed class ElementSelectCommand : MatchGameCommand
{
    [Inject]
    public HandBoosterSelection handBoosterSelection { get; set; }

    [Inject]
    public HandBoosterClearCommand handBoosterClearCommand { get; set; }

    public void Execute(Token elementToken)
    {
        bool booster = !handBoosterSelection.IsEmpty;

        if (booster && viewInterface.isTutorialActivated())
        {
            var tuto = viewInterface.getCurrentTutorialData();
            if (tuto != null && tuto.actionType == TutorialActionType.BOOSTER_WITH_ELEMENT_TARGET && tuto.targetableTokens.Contains(elementToken))
            {
                viewInterface.hideTutorial();
            }
            else
            {
                // Any other tap during the tutorial leaves the selection untouched and does
                // nothing.
                booster = false;
            }
        }

        if (booster)
        {
            handBoosterClearCommand.Execute(handBoosterSelection.Value, elementToken);
        }
    }
}
