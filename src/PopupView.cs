using System.Collections;
using DG.Tweening;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base popup: Show activates it and fades the shroud in; Hide fades the shroud out, then
/// deactivates it and calls back.
/// </summary>
public class PopupView : View
{
	public GameObject gShroud;

	public TextMeshProUGUI txtGemMeter;

	[Inject]
	public IPlayer player { get; set; }

	public virtual void Show(TweenCallback callBack = null)
	{
		gameObject.SetActive(true);
		StartCoroutine(ShroudFadeIn(callBack));
	}

	public virtual void Hide(TweenCallback callback = null)
	{
		StartCoroutine(ShroudFadeOut(() =>
		{
			gameObject.SetActive(false);
			if (callback != null)
			{
				callback();
			}
		}));
	}

	public virtual void OnCancel(TweenCallback callback)
	{
		Hide(callback);
	}

	protected virtual IEnumerator ShroudFadeIn(TweenCallback callBack = null)
	{
		yield return null;
		gShroud.SetActive(true);
		gShroud.GetComponent<Image>().color = new Color(0, 0, 0, 0.75f);
		if (callBack != null)
		{
			callBack();
		}
	}

	protected virtual IEnumerator ShroudFadeOut(TweenCallback callBack)
	{
		yield return null;
		gShroud.SetActive(true);
		gShroud.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
		if (callBack != null)
		{
			callBack();
		}
	}

	public void SetGemMeterVisible(bool visible)
	{
		txtGemMeter.gameObject.SetActive(visible);
		if (visible)
		{
			txtGemMeter.text = player.Gem.ToString();
		}
	}

	public void GemMeterExecutePendingAnimationIfAny()
	{
		// The label lags behind the player's Gem until this catches it up.
		string gem = player.Gem.ToString();
		if (txtGemMeter.text != gem)
		{
			txtGemMeter.text = gem;
		}
	}
}
