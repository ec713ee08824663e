/*
 * Looks up the view objects for the clam token and for each element token, then hands them and the
 * optional callback to the view's pearl-spreading animation; a null token list sends an empty
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public sealed class ClamAnimateCommand : MatchGameCommand
{
    public void SpreadPearl(Token clamToken, List<Token> elementTokenList, TweenCallback callBack = null)
    {
        List<GameObject> elementList = new List<GameObject>();
        if (elementTokenList != null)
        {
            var count = elementTokenList.Count();
            for (int i = 0; i < count; i++)
            {
                elementList.Add(viewInterface.getElement(elementTokenList[i]));
            }
        }
        viewInterface.onClamSpreadPearls(viewInterface.getElement(clamToken), elementList, callBack);
    }
}
