/*
 * When the level ends with moves left, this turns each remaining move into a random stripe booster
 * on a replaceable element, then fires every live booster on the board and reports the level as
 * completed. The routine coroutine drives the sequence, starting one coroutineElementReplacing per
 * element without waiting for it to finish. Each replacement coroutine decrements player.Moves, so
 * Moves counts down while the boosters appear. BoosterActivateQueue is filled only after the
 * conversion phase, so it can pick up the new stripes once they are live.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public sealed class BonusModeStartCommand : MatchGameCommand
{
    [Inject]
    public GameOverCommand gameOverCommand { get; set; }

    [Inject]
    public ElementCreator elementCreator { get; set; }

    [Inject]
    public BoosterActivateQueue boosterActivateQueue { get; set; }

    [Inject]
    public ElementReplaceCommand elementReplaceCommand { get; set; }

    public override void Execute()
    {
        // RemainderMoves keeps the move count from before the conversion, because
        // coroutineElementReplacing lowers Moves by one per booster.
        player.RemainderMoves = player.Moves;
        StartCoroutine(routine());
    }

    private IEnumerator routine()
    {
        if ((int)player.Moves > 0)
        {
            ElementList elementGroup = grid.findReplaceableElements((int)player.Moves);
            int elementCount = elementGroup.Count;
            if (elementCount > 0)
            {
                // The delay between replacements shrinks as the count grows, though the total
                // still grows: 9 elements give 0.9/3 = 0.3 s each, about 2.7 s in all.
                float interval = 0.9f / Mathf.Sqrt(elementCount);
                int i = 0;
                while (i < elementCount)
                {
                    IElement element = elementGroup.ElementAt(i);
                    if (element != null)
                    {
                        ElementColor elementColor = ((IElementColorable)element).Color;
                        IElement booster = elementCreator.createRandomStripeBooster(elementColor);
                        if (booster != null)
                        {
                            // The replacement runs as its own coroutine, so the loop waits only
                            // the interval and not that coroutine's 0.6 s delay; no wait happens
                            // when no booster was created.
                            StartCoroutine(coroutineElementReplacing(element, booster));
                            yield return new WaitForSeconds(interval);
                        }
                    }
                    i++;
                }
            }
            yield return new WaitForSeconds(0.5f);
        }

        // Collects every top element that is boostable and LIVE, whether it was placed during play
        // or by the conversion above.
        grid.forEachTop(e =>
        {
            if (e is IBoostable && e.Status == ElementStatus.LIVE)
                boosterActivateQueue.Push(e as IBoostable);
        });

        if (boosterActivateQueue.Count() > 0)
        {
            boosterActivateQueue.Execute(false);
            yield return new WaitForSeconds(0.7f);
        }

        gameOverCommand.Execute(GameResult.LEVEL_COMPLETED);
    }

    private IEnumerator coroutineElementReplacing(IElement source, IElement replacement)
    {
        viewInterface.onStarFlyingStarted(source.RC);
        // Each replacement costs one move, for example 5 becomes 4, and the view is told at once,
        // before the 0.6 s delay and the swap.
        PlayerMoves moves = (PlayerMoves)((int)player.Moves - 1);
        player.Moves = moves;
        viewInterface.onPlayerMovesChanged(moves);
        yield return new WaitForSeconds(0.6f);
        
        elementReplaceCommand.setReplacement(source, replacement, true);
        elementReplaceCommand.onComplete(() =>
        {
            viewInterface.onElementChanged(replacement.toElementData());
        });
        elementReplaceCommand.Execute();
    }
}
