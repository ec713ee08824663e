/// <summary>
/// The super color booster takes one of three paths depending on the second booster involved. With
/// a stripe, diagonal or square booster, every top simple element of that booster's color becomes a
/// booster of the same kind and is queued. The starter booster is queued once all replacements
/// complete. Two super colors clear each other and hit every cell on the grid. Used alone, it hits
/// every colorable element of the activator's color, or of a random color when the activator is
/// missing or is itself a booster.
/// </summary>
public sealed class BoosterSuperColor : BoosterCommand
{
    [Inject]
    public ActiveElementList activeElementList { get; set; }

    [Inject]
    public BoosterActivateQueue boosterActivateQueue { get; set; }

    [Inject]
    public ElementReplaceCommand elementReplaceCommand { get; set; }

    public override bool activate(IBoostable booster, IElement activator = null)
    {
        // Nothing reassigns this flag, so activate returns true on every path.
        bool startHitting = true;

        IBoostable activeBooster = getActiveBooster(activator);

        if (activeBooster != null)
        {
            // Any other booster type, for example HUMMER, has no case here, so nothing is cleared
            // or hit.
            switch (activeBooster.BoosterType)
            {
                case BoosterType.STRIPE_HORIZONTAL:
                case BoosterType.STRIPE_VERTICAL:
                case BoosterType.DIAGONALS:
                case BoosterType.SQUARE:
                    activateSuperColorByBooster(booster, activeBooster);
                    break;

                case BoosterType.SUPER_COLOR:
                    clearBooster(booster);
                    clearBooster(activeBooster);
                    hitAllCells(activator);
                    break;
            }
        }
        else
        {
            clearBooster(booster);

            IElementColorable elementColorable = activator as IElementColorable;

            // A red simple activator targets red, while a null or boostable activator makes the
            // color random.
            ElementColor targetElementColor = elementColorable != null && activator != null && !(activator is IBoostable) ? elementColorable.Color : elementCreator.randomElementColor();

            hitColorElements(targetElementColor, booster);
        }

        return startHitting;
    }

    /// <summary>
    /// Returns false and changes nothing when the activator is not both an element and colorable.
    /// </summary>
    private bool activateSuperColorByBooster(IBoostable supercolor, IBoostable activator)
    {
        bool activated = false;
        IElement boosterElement = activator as IElement;
        IElementColorable boosterElementColorable = activator as IElementColorable;
        if (boosterElement != null && boosterElementColorable != null)
        {
            BoosterType boosterType = activator.BoosterType;
            ElementColor elementColor = boosterElementColorable.Color;
            ElementList elementGroup = getColorElements(elementColor);

            // The order puts higher columns first and, within one column, lower rows first, so
            // (row 2, col 5) comes before (row 1, col 4), and (row 1, col 3) before (row 2, col
            // 3); the queue order follows it.
            elementGroup.Sort((x, y) =>
            {
                if (x == y) return 0;
                else if (x.RC.column > y.RC.column || (x.RC.column == y.RC.column && x.RC.row < y.RC.row)) return -1;
                else return 1;
            });

            elementGroup.ForEach(element =>
            {
                IElement elementReplacement = createBoosterReplacement(element, boosterType);
    
                elementReplaceCommand.setReplacement(element, elementReplacement, true);
                boosterActivateQueue.Push(elementReplacement as IBoostable);//replaced element pushed into queue after replaced by booster counterpart
            });

            // The replacements are already registered with elementReplaceCommand, so the list is
            // no longer needed here.
            elementGroup.Clear();
            elementReplaceCommand.onComplete(() =>
            {
                boosterActivateQueue.Push(activator);//starter booster pushed into queue after all replacements was done
                if (!clearBooster(supercolor))//clear supercolor booster clears itself via cell hitting
                {
                    activeElementList.Release();//but supercolor booster is released actively
                }
            });
            elementReplaceCommand.Execute();
            activated = true;
        }
        return activated;
    }

    private IElement createBoosterReplacement(IElement element, BoosterType boosterType)
    {
        IElement elementReplacement = null;
        IElementColorable elementColorable = element as IElementColorable;
        if (elementColorable != null)
        {
            // Stripe orientation is picked at random for each element, so a horizontal starter can
            // produce vertical stripes; diagonals and square keep their type.
            if (boosterType == BoosterType.STRIPE_HORIZONTAL || boosterType == BoosterType.STRIPE_VERTICAL)
            {
                boosterType = elementCreator.randomStripeBoosterType();
            }
            elementReplacement = elementCreator.createBooster(boosterType, elementColorable.Color);
        }
        return elementReplacement;
    }

    /// <summary>
    /// Only ElementSimpleAbstract elements qualify here, while hitColorElements takes any colorable
    /// element, boosters included; 81 is just the starting capacity.
    /// </summary>
    private ElementList getColorElements(ElementColor elementColor)
    {
        ElementList elementGroup = new ElementList(81);
        grid.forEachTop(element =>
        {
            ElementSimpleAbstract elementSimple = element as ElementSimpleAbstract;
            if (elementSimple != null && elementSimple.Color == elementColor)
            {
                elementGroup.Add(element);
            }
        });
        return elementGroup;
    }

    private void hitColorElements(ElementColor elementColor, IBoostable sender)
    {
        CellRCList cellList = new CellRCList(81);
        grid.forEachTop(element =>
        {
            IElementColorable elementColorable = element as IElementColorable;
            if (elementColorable != null && elementColorable.Color == elementColor)
            {
                cellList.Add(element.RC);
            }
        });
        grid.hitCells(cellList, sender);
    }

    /// <summary>
    /// Walks rows from 0 while grid.hasRow holds and columns from 0 while grid.hasColumn holds, so
    /// a 9 by 9 grid yields 81 cells.
    /// </summary>
    private void hitAllCells(IElement sender)
    {
        CellRCList cellList = new CellRCList(81);
        CellRC rc = new CellRC(0, 0);
        while (grid.hasRow(rc.row))
        {
            rc.column = 0;
            while (grid.hasColumn(rc.column))
            {
                cellList.Add(rc);
                rc.column++;
            }
            rc.row++;
        }
        grid.hitCells(cellList, sender);
    }
}
