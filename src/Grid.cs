using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Grid
{
    public static readonly Vector2[] directionSet = { new Vector2(0, 1), new Vector2(0, -1), new Vector2(-1, 0), new Vector2(1, 0) };

    private Dictionary<CellRC, CellHolder> cellHolders = new Dictionary<CellRC, CellHolder>();
    private int statedCount;
    private Random random = new Random();

    /// <summary>
    /// Puts the element on top of the cell, adding the cell to the board when it is new.
    /// </summary>
    public void setElement(IElement element, CellHolder holder)
    {
        cellHolders[holder.RC] = holder;
        holder.Element = element;
        element.Holder = holder;
        element.Stated = ++statedCount;
    }

    public void clearCellHolder(CellHolder holder)
    {
        holder.Element = null;
    }

    public void forEachTop(Action<IElement> action)
    {
        foreach (CellHolder holder in cellHolders.Values.ToList())
        {
            if (holder.Element != null)
            {
                action(holder.Element);
            }
        }
    }

    public bool hasRow(int row)
    {
        return cellHolders.Keys.Any(rc => rc.row == row);
    }

    public bool hasColumn(int column)
    {
        return cellHolders.Keys.Any(rc => rc.column == column);
    }

    public void hitCells(CellRCList cellList, object sender)
    {
        foreach (CellRC rc in cellList)
        {
            hitCell(rc, sender);
        }
    }

    /// <summary>
    /// A match clears only its own elements (its neighbours are hit for blockers); a booster, a hand
    /// booster or an element clears whatever LIVE element it hits. Cells off the board are skipped.
    /// </summary>
    public void hitCell(CellRC rc, object sender)
    {
        CellHolder holder;
        if (cellHolders.TryGetValue(rc, out holder) && holder.Element != null && holder.Element.Status == ElementStatus.LIVE)
        {
            ElementMatches matches = sender as ElementMatches;
            if (matches == null || matches.Contains(holder.Element))
            {
                holder.Element.clear(true);
            }
        }
    }

    public ElementList findReplaceableElements(int count)
    {
        ElementList elementList = new ElementList(count);
        forEachTop(element =>
        {
            if (element is ElementSimpleAbstract && element.Status == ElementStatus.LIVE)
            {
                elementList.Add(element);
            }
        });
        while (elementList.Count > count)
        {
            elementList.RemoveAt(random.Next(elementList.Count));
        }
        return elementList;
    }
}
