/*
 * For a successful match, this scores it and then hits the cells of all matched elements plus each
 * neighbour offset in Grid.directionSet, with the match itself as the sender.
 */
using UnityEngine;

public class ElementMatchClearCommand : MatchGameCommand
{
    [Inject]
    public ScoreMeter scoreMeter { get; set; }

    public virtual void Execute(ElementMatches matches)
    {
        if (matches != null && matches.Success)
        {
            scoreMeter.score(matches);

            CellRCList cellList = new CellRCList(21);
            foreach (IElement element in matches)
            {
                if (element != null)
                {
                    cellList.Add(element.RC);
                }
            }

            foreach (IElement element in matches)
            {
                if (element != null)
                {
                    foreach(Vector2 dir in Grid.directionSet)
                    {
                        // Neighbours shared by matched elements are added once per element, so
                        // cellList can hold duplicates and cells off the board.
                        cellList.Add((CellRC)((Vector2)element.RC + dir));
                    }
                }
            }
            grid.hitCells(cellList, matches);
        }
    }
}
