/*
 * Shows board changes. Each element token gets one lazily made GameObject placed at its cell times
 * cellSize, and changes rename and move it. A merge hides the source objects, shows the result
 * and, after a delay, releases the oldest retained creating element. Stars, hunter animations and
 * cage or pearl spreads run as coroutines that report back through callbacks, and onGameOver
 * writes the result label.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The board on screen: one object per element token, placed at its cell, plus the moves and
/// result labels, the hunter and the current tutorial.
/// </summary>
public class MatchGameView : View, MatchGameViewInterface
{
	public TextMeshProUGUI txtMoves;
	public TextMeshProUGUI txtResult;
	public SkeletonGraphic sgHunter;
	public Sprite sprCage;
	public Sprite sprPearl;

	public TutorialData tutorialData;

	[Inject]
	public Grid grid { get; set; }

	[Inject]
	public ActiveElementList activeElementList { get; set; }

	/// <summary>
	/// One GameObject per token, kept for the view's lifetime; objects are hidden and reused but
	/// never removed.
	/// </summary>
	private Dictionary<Token, GameObject> elementObjects = new Dictionary<Token, GameObject>();

	/// <summary>
	/// Local units per cell: row 2, column 3 sits at local (300, 200), because the cast puts the
	/// column in x.
	/// </summary>
	private float cellSize = 100f;
	private float mergeDuration = 0.3f;
	private float spreadInterval = 0.1f;

	public GameObject getElement(Token token)
	{
		GameObject gElement;
		// Made on first request; its position is set only if a top element in the grid has that
		// token, and later showElement calls move it.
		if (!elementObjects.TryGetValue(token, out gElement))
		{
			var gNew = new GameObject("element");
			gNew.transform.SetParent(transform);
			grid.forEachTop(element =>
			{
				if (element.Token == token)
				{
					gNew.transform.localPosition = (Vector2)element.RC * cellSize;
				}
			});
			elementObjects.Add(token, gNew);
			gElement = gNew;
		}
		return gElement;
	}

	private void showElement(ElementData elementData)
	{
		GameObject gElement = getElement(elementData.token);
		// The descriptor text names the object, for example "SIMPLE RED 0".
		gElement.name = elementData.descriptor.ToString();
		gElement.transform.localPosition = (Vector2)elementData.rc * cellSize;
		gElement.SetActive(true);
	}

	public void onElementChanged(ElementData elementData)
	{
		showElement(elementData);
	}

	public void elementTransformingStart(IEnumerable<Token> tokens, ElementData elementData)
	{
		foreach (Token token in tokens)
		{
			// The merge's source objects are only deactivated, so their tokens keep their objects.
			getElement(token).SetActive(false);
		}
		showElement(elementData);
		StartCoroutine(endTransforming());
	}

	private IEnumerator endTransforming()
	{
		// Waits mergeDuration, 0.3 s; Release dequeues the oldest retained element, so merges
		// release in the order their elements were retained.
		yield return new WaitForSeconds(mergeDuration);
		// The new booster turns LIVE once the merge has played.
		activeElementList.Release();
	}

	public void onStarFlyingStarted(CellRC rc)
	{
		StartCoroutine(flyStar((Vector2)rc * cellSize));
	}

	private IEnumerator flyStar(Vector3 target)
	{
		var gStar = new GameObject("star");
		gStar.transform.SetParent(transform);
		// The star flies from the moves label towards the cell along a quadratic Bezier whose
		// control point has the target's x and the label's y.
		var startPos = txtMoves.transform.localPosition;
		var controlPos = new Vector3(target.x, startPos.y);
		float startedTime = Time.time;
		float t = 0;
		while (t < 1)
		{
			// t is the elapsed share of 0.6 s, clamped to 1: 0.3 s in gives t = 0.5, and the last
			// frame always uses t = 1.
			t = (Time.time - startedTime) / 0.6f;
			if (t > 1)
			{
				t = 1;
			}
			gStar.transform.localPosition = Utils.CalculateQuadraticBezierPoint(startPos, controlPos, target, t);
			yield return null;
		}
		// The star is deactivated on arrival, not destroyed.
		gStar.SetActive(false);
	}

	public void onPlayerMovesChanged(PlayerMoves moves)
	{
		txtMoves.text = ((int)moves).ToString();
	}

	public bool isTutorialActivated()
	{
		return tutorialData != null;
	}

	public TutorialData getCurrentTutorialData()
	{
		return tutorialData;
	}

	public void hideTutorial()
	{
		tutorialData = null;
	}

	public void onHunterAnimate(HunterView.State state, TweenCallback callBack)
	{
		// Plays the state's lower-case name once on track 0 and runs the callback, if any, when
		// the animation completes.
		sgHunter.AnimationState.SetAnimation(0, state.ToString().ToLower(), false).Complete += (Spine.TrackEntry entry) =>
		{
			if (callBack != null)
			{
				callBack();
			}
		};
	}

	public void onHunterSpreadCages(List<GameObject> elementList, TweenCallback callBack)
	{
		StartCoroutine(spread(sprCage, elementList, callBack));
	}

	public void onClamSpreadPearls(GameObject clam, List<GameObject> elementList, TweenCallback callBack)
	{
		StartCoroutine(spread(sprPearl, elementList, callBack));
	}

	/// <summary>
	/// Shows the sprite on each target in turn, then calls back.
	/// </summary>
	private IEnumerator spread(Sprite sprite, List<GameObject> elementList, TweenCallback callBack)
	{
		foreach (GameObject gElement in elementList)
		{
			// Each target waits spreadInterval, 0.1 s, first, so three targets finish after 0.3 s;
			// an empty list calls back at once.
			yield return new WaitForSeconds(spreadInterval);
			gElement.AddComponent<Image>().sprite = sprite;
		}
		if (callBack != null)
		{
			callBack();
		}
	}

	public void onGameOver(GameResult result)
	{
		// The example host stops stepping as soon as this text is non-empty.
		txtResult.text = result.ToString();
	}
}
