/*
 * Turns a match of more than three elements into a booster whose kind depends on the match size
 * and shape and whose color is that of the first matched element. The booster is placed on the
 * cell of the element with the greatest Stated value. Other matches, or a booster that fails to be
 * created, fall back to the base clearing.
 */
using System.Linq;

public sealed class ColorMatchClearCommand : ElementMatchClearCommand
{
    [Inject]
    public ElementCreator elementCreator { get; set; }

    [Inject]
    public ActiveElementList activeElementList { get; set; }

    public override void Execute(ElementMatches matches)
    {
        bool basicMatch = true;
        // Null matches and matches of three or fewer skip booster creation.
        if (matches != null && matches.Count > 3)
        {
            IElementColorable element = matches[0] as IElementColorable;
            BoosterType boosterType = castMatchesToBoosterType(matches);
            // castMatchesToBoosterType never returns NONE, so in practice this check only guards
            // against a non-colorable first element.
            if (element != null && boosterType != BoosterType.NONE)
            {
                IElement booster = elementCreator.createBooster(boosterType, element.Color);
                if (booster != null)
                {
                    transformToBooster(matches, booster);
                    basicMatch = false;
                }
            }
        }

        if (basicMatch)
        {
            base.Execute(matches);
        }
    }

    private void transformToBooster(ElementMatches matches, IElement booster)
    {
        // Last() is safe because the count is above three; on equal Stated values the later
        // element in match order is picked.
        IElement lastMoved = matches.OrderBy(e => e.Stated).Last();
        foreach(IElement element in matches)
        {
            if (element != null && element.Status == ElementStatus.LIVE)
            {
                // Live elements are cleared without extra effects before base.Execute scores the
                // match and hits the matched and neighbouring cells.
                element.clear(false);
            }
        }
        base.Execute(matches);

        if (lastMoved != null)
        {
            CellHolder cellHolder = lastMoved.Holder;
            grid.clearCellHolder(cellHolder);
            grid.setElement(booster, cellHolder);
            // The booster starts in CREATING and is retained in activeElementList while the view
            // plays the transform.
            booster.Status = ElementStatus.CREATING;
            activeElementList.Retain(booster);
        }

        var tokens = matches.Select(e => e.Token);
        ElementData boosterData = booster.toElementData();
        viewInterface.elementTransformingStart(tokens, boosterData);
    }

    /// <summary>
    /// A 4-match in a vertical line gives STRIPE_HORIZONTAL and in a horizontal line gives
    /// STRIPE_VERTICAL; tee gives DIAGONALS, L gives SQUARE, and any other shape, such as a 5 in a
    /// line, gives SUPER_COLOR.
    /// </summary>
    private BoosterType castMatchesToBoosterType(ElementMatches matches)
    {
        BoosterType boosterType = BoosterType.NONE;
        var matchCount = matches.Count;
        if (matchCount == 4 && matches.Shape == MatchShape.VERTICAL)
        {
            boosterType = BoosterType.STRIPE_HORIZONTAL;
        }
        else if (matchCount == 4 && matches.Shape == MatchShape.HORIZONTAL)
        {
            boosterType = BoosterType.STRIPE_VERTICAL;
        }
        else if (matches.Shape == MatchShape.TEE_SHAPE)
        {
            boosterType = BoosterType.DIAGONALS;
        }
        else if (matches.Shape == MatchShape.L_SHAPE)
        {
            boosterType = BoosterType.SQUARE;
        }
        else
        {
            boosterType = BoosterType.SUPER_COLOR;
        }
        return boosterType;
    }
}
