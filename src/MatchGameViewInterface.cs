/*
 * What commands can ask of the board view: element objects by token, change and merge notices,
 * star flights and move counts, tutorial state, hunter and clam animations that report completion
 * through callbacks, and the game-over result.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public interface MatchGameViewInterface
{
    GameObject getElement(Token token);
    void onElementChanged(ElementData elementData);
    void elementTransformingStart(IEnumerable<Token> tokens, ElementData elementData);
    void onStarFlyingStarted(CellRC rc);
    void onPlayerMovesChanged(PlayerMoves moves);

    bool isTutorialActivated();
    TutorialData getCurrentTutorialData();
    void hideTutorial();

    void onHunterAnimate(HunterView.State state, TweenCallback callBack);
    void onHunterSpreadCages(List<GameObject> elementList, TweenCallback callBack);
    void onClamSpreadPearls(GameObject clam, List<GameObject> elementList, TweenCallback callBack);

    void onGameOver(GameResult result);
}
