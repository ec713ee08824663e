/*
 * Forwards hunter animations to the view: Animate passes the state and callback straight through.
 * SpreadCage first turns each element token into its view object, using an empty list when the
 * tokens are null, and then asks the view to spread cages over them.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public sealed class HunterAnimateCommand : MatchGameCommand
{
    public void Animate(HunterView.State state, TweenCallback callBack = null)
    {
        viewInterface.onHunterAnimate(state, callBack);
    }

    public void SpreadCage(List<Token> elementTokenList, TweenCallback callBack = null)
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
        viewInterface.onHunterSpreadCages(elementList, callBack);
    }
}
