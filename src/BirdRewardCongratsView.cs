/*
 * Runs an animated reward popup. Show picks the reward views whose tags appear in the given list,
 * lays them out in a centred row at zero scale, places the bird over the map bird's screen
 * position, and starts the shroud fade and the bird's flight. MoveBirdToCenter flies the bird
 * along a curve to the centre while growing it, then plays a Spine animation whose Complete event
 * calls afterShow. afterShow slides the bird aside and pops in the items, title and button one
 * after another, and it times the confetti from the same item count. rewardItemViews links these
 * steps: Show fills it and the later steps read it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BirdRewardCongratsView : PopupView
{
	[System.Serializable]
	public class RewardItem
	{
		public string strTag;
		public RewardItemView rewardItemView;
	}

	public GameObject gCongratsTitle;

	public SkeletonGraphic sgBird;

	public GameObject gButton;

	public Image iGlow;

	public ParticleSystem psRayStar;

	public ParticleSystem[] psConfettis;

	/// <summary>
	/// Reward order follows this list, not the incoming tag list, because the outer loop in Show
	/// walks this list.
	/// </summary>
	public List<RewardItem> listRewardItem;

	private MapBirdView mapBirdView;
	private RectTransform canvasTransform;

	/// <summary>
	/// Filled by Show; index i decides both the slot in the row and when the item pops in inside
	/// afterShow.
	/// </summary>
	private List<RewardItemView> rewardItemViews = new List<RewardItemView>();

	private Vector3 posCenter = new Vector3(0, 260);

	/// <summary>
	/// Neighbouring items sit twice this apart, so 300 units with the default.
	/// </summary>
	private int halfDistanceBetweenItems = 150;

	/// <summary>
	/// scaleDuration is both the length of each pop and the gap between pops; moveDuration times
	/// both the bird flight and the shroud fade-in.
	/// </summary>
	private float scaleDuration = 0.25f;
	private float moveDuration = 1f;

	private int birdIndex = 1;

	[Inject]
	public TutorialSubject tutorialSubject { get; set; }


	protected override void Awake()
	{
		base.Awake();

		mapBirdView = FindObjectOfType<MapBirdView>();
		canvasTransform = transform.parent.GetComponent<RectTransform>();
	}

	public void SetBirdIndex(int birdIndex)
	{
		this.birdIndex = birdIndex;

		// The skin name is built from the index; for example, index 3 gives "bird 3", and it must
		// match a skin in the skeleton data.
		var bird = "bird " + this.birdIndex;
		sgBird.Skeleton.SetSkin(bird);
	}

	public void Show(List<string> listStr, List<string> listStrAmount)
	{
		// Divides out the popup scale, the canvas scale, the orthographic size and 100 so the bird
		// starts small. With popup 1, canvas 0.01 and size 5 the start scale is 0.2 times the
		// current one; MoveBirdToCenter then tweens it to 1.
		sgBird.transform.localScale = sgBird.transform.localScale / transform.localScale.x / canvasTransform.localScale.x / Camera.main.orthographicSize / 100f;

		for (int i = 0; i < listRewardItem.Count; i++)
		{
			// The amount comes from the same index j as the matched tag, so the two lists must be
			// parallel. A tag that appears twice adds the same view twice.
			for (int j = 0; j < listStr.Count; j++)
			{
				if (listRewardItem[i].strTag == listStr[j])
				{
					rewardItemViews.Add(listRewardItem[i].rewardItemView);
					listRewardItem[i].rewardItemView.SetAmountText(listStrAmount[j]);
					listRewardItem[i].rewardItemView.transform.localScale = Vector3.zero;
				}
			}
		}

		for (int i = 0; i < rewardItemViews.Count; i++)
		{
			// Centres the row at posCenter: with 3 items the offsets are (2i+1-3)*150, giving -300,
			// 0 and 300.
			rewardItemViews[i].transform.localPosition = posCenter + new Vector3((i * 2 + 1 - rewardItemViews.Count) * halfDistanceBetweenItems, 0f);
		}

		// The button stays hidden until afterShow pops it in.
		gButton.transform.localScale = Vector3.zero;

		// Converts the map bird's world position to screen pixels and subtracts the screen centre
		// to get an offset from the middle. It then divides by the canvas scaler and the popup
		// scale so the bird starts exactly where the map bird is drawn.
		sgBird.transform.localPosition = (Camera.main.WorldToScreenPoint(new Vector3(mapBirdView.transform.position.x, mapBirdView.transform.position.y, -10)) - new Vector3(Screen.width * 0.5f, Screen.height * 0.5f)) / MapCamera.canvasScaler / transform.localScale.x;

		iGlow.DOFade(1f, 2f);

		StartCoroutine(ShroudFadeIn());

		// The final X sits left of the row: with 3 items it is -150 * 3.2 = -480, which is 180 to
		// the left of the first item at -300.
		StartCoroutine(MoveBirdToCenter(-halfDistanceBetweenItems * (rewardItemViews.Count + 0.2f)));
	}

	private IEnumerator MoveBirdToCenter(float birdFinalPosX)
	{
		var startPos = sgBird.transform.localPosition;
		// The bird curves from its start through (0, 500) and ends at the popup origin.
		var controlPos = new Vector3(0, 500);
		var endPos = new Vector3(0, 0);

		float startedTime = Time.time;

		sgBird.transform.DOScale(1f, moveDuration);

		while (true)
		{
			// t is clamped so the last frame lands exactly on endPos and the t == 1 branch runs
			// once. Time.time makes the flight follow scaled game time.
			float t = (Time.time - startedTime) / moveDuration;
			if (t >= 1)
			{
				t = 1;
			}

			sgBird.transform.localPosition = Utils.CalculateQuadraticBezierPoint(startPos, controlPos, endPos, t);

			if (t == 1)
			{
				yield return new WaitForSeconds(0.5f);

				// The rest of the sequence waits on this non-looping animation's Complete event.
				sgBird.AnimationState.SetAnimation(0, "animation no flying key no pause early shake", false).Complete += (Spine.TrackEntry a) =>
				{
					afterShow(birdFinalPosX);
				};

				break;
			}

			yield return null;
		}
	}

	private void afterShow(float birdFinalPosX)
	{
		psRayStar.gameObject.SetActive(true);

		// Timeline: the bird slides for 1s, and item i pops at 1 + i * 0.25s. With 3 items that is
		// 1, 1.25 and 1.5s, and then the title and button both pop at 1.75s.
		sgBird.transform.DOLocalMoveX(birdFinalPosX, 1f);
		for (int i = 0; i < rewardItemViews.Count; i++)
		{
			DOTween.Sequence().SetDelay(1f + i * scaleDuration).Append(rewardItemViews[i].transform.DOScale(1f, scaleDuration).SetEase(Ease.OutBack));
		}
		DOTween.Sequence().SetDelay(1f + rewardItemViews.Count * scaleDuration).Append(gCongratsTitle.transform.DOScale(1f, scaleDuration).SetEase(Ease.OutBack));
		DOTween.Sequence().SetDelay(1f + rewardItemViews.Count * scaleDuration).Append(gButton.transform.DOScale(1f, scaleDuration).SetEase(Ease.OutBack));

		// The first confetti fires 0.75s after the bird's move starts plus the item stagger, so
		// 1.5s with 3 items, and each next one 0.5s later. The array needs at least three entries.
		StartCoroutine(PlayConfettis(rewardItemViews.Count * scaleDuration));
	}

	private IEnumerator PlayConfettis(float delay)
	{
		yield return new WaitForSeconds(0.75f + delay);
		psConfettis[0].gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		psConfettis[1].gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		psConfettis[2].gameObject.SetActive(true);

		yield return new WaitForSeconds(0.25f);
	}

	/// <summary>
	/// Alpha rises linearly to 0.75 over moveDuration so the shroud tracks the bird flight; for
	/// example, at 0.4s the alpha is 0.3. The callback runs after the final alpha is set.
	/// </summary>
	protected override IEnumerator ShroudFadeIn(TweenCallback callBack = null)
	{
		// Shroud fade in
		float finalOpacity = 0.75f;
		float startedTime = Time.time;
		gShroud.SetActive(true);
		var shroudImage = gShroud.GetComponent<Image>();
		while (true)
		{
			float delta = Time.time - startedTime;
			if (delta >= moveDuration)
			{
				shroudImage.color = new Color(0, 0, 0, finalOpacity);

				if (callBack != null)
				{
					callBack();
				}

				break;
			}
			shroudImage.color = new Color(0, 0, 0, delta * (1 / moveDuration) * finalOpacity);
			yield return null;
		}
	}

	/// <summary>
	/// Alpha falls from 0.75 over 0.25s as (0.25 - delta) * 4 * 0.75; for example, at 0.1s it is
	/// 0.45.
	/// </summary>
	protected override IEnumerator ShroudFadeOut(TweenCallback callBack)
	{
		// Shroud fade out
		float startingOpacity = 0.75f;
		float startedTime = Time.time;
		gShroud.SetActive(true);
		var shroudImage = gShroud.GetComponent<Image>();
		while (true)
		{
			if (Time.time - startedTime >= 0.25f)
			{
				if (callBack != null)
				{
					callBack();
				}
				break;
			}
			float delta = Time.time - startedTime;
			shroudImage.color = new Color(0, 0, 0, (0.25f - delta) * 4 * startingOpacity);
			yield return null;
		}
	}

	/// <summary>
	/// Flushes any pending gem meter animation, hides the rays and resets the tutorial state to
	/// NONE before the base close.
	/// </summary>
	public override void OnCancel(TweenCallback callback)
	{
		GemMeterExecutePendingAnimationIfAny();

		psRayStar.gameObject.SetActive(false);
		tutorialSubject.SetState(TutorialSubject.State.NONE);
		base.OnCancel(callback);
	}
}
