/*
 * Puts queued replacement elements into the cells of their sources, then runs the queued
 * callbacks.
 */
using System;
using System.Collections.Generic;

public class ElementReplaceCommand : MatchGameCommand
{
    private List<KeyValuePair<IElement, IElement>> replacements = new List<KeyValuePair<IElement, IElement>>();
    private List<Action> callbacks = new List<Action>();

    public void setReplacement(IElement source, IElement replacement, bool animated)
    {
        replacements.Add(new KeyValuePair<IElement, IElement>(source, replacement));
    }

    public void onComplete(Action callback)
    {
        callbacks.Add(callback);
    }

    /// <summary>
    /// Puts each replacement LIVE in its source's cell, then calls back; both lists are then
    /// forgotten.
    /// </summary>
    public override void Execute()
    {
        // Both lists are swapped out before the loop, so replacements or callbacks queued from
        // inside a callback wait for the next Execute instead of changing the lists being walked.
        var done = replacements;
        var doneCallbacks = callbacks;
        replacements = new List<KeyValuePair<IElement, IElement>>();
        callbacks = new List<Action>();
        foreach (var pair in done)
        {
            CellHolder holder = pair.Key.Holder;
            // The cell is emptied first, then setElement puts the replacement into the same holder
            // and gives it the next Stated number.
            grid.clearCellHolder(holder);
            grid.setElement(pair.Value, holder);
            pair.Value.Status = ElementStatus.LIVE;
        }
        doneCallbacks.ForEach(callback => callback());
    }
}
