/*
 * Fills a booster shop popup for the booster type held in the static field. Show sets the
 * description, the three icons and three offers of 3, 5 and 10 boosters with per-type gem prices,
 * and turns the gem meter on. Hide turns it off again. Each item view reads boosterType on click,
 * so the field must be set before Show and left unchanged while the popup is open.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public sealed class BoosterShopView : PopupView
{
	/// <summary>
	/// Static so BoosterItemView can read it without a reference to the popup.
	/// </summary>
	public static BoosterType boosterType;
	public static int boosterAmount;

	public Image imgIcon1;

	public Image imgIcon2;

	public Image imgIcon3;

	public TextMeshProUGUI txtDescription;

	public Sprite sprInGameHummer;
	public Sprite sprInGameStripeHorizontal;
	public Sprite sprInGameStripeVertical;
	public Sprite sprInGameSuperColor;

	public BoosterItemView boosterItemView1;

	public BoosterItemView boosterItemView2;

	public BoosterItemView boosterItemView3;

	/// <summary>
	/// A type matching none of the branches keeps whatever sprites, text and prices were set
	/// before.
	/// </summary>
	public override void Show(TweenCallback callBack = null)
	{
		SetGemMeterVisible(true);

		// The larger packs are cheaper per booster; for FOX, 3 cost 50 gems (about 16.7 each)
		// while 10 cost 135 (13.5 each).
		if (boosterType == BoosterType.FOX)
		{
			txtDescription.text = "Foxy pounces to\nremove a single piece!";

			imgIcon1.sprite = sprInGameHummer;
			imgIcon2.sprite = sprInGameHummer;
			imgIcon3.sprite = sprInGameHummer;
			// Resizes each icon to the new sprite's pixel size after the swap.
			imgIcon1.SetNativeSize();
			imgIcon2.SetNativeSize();
			imgIcon3.SetNativeSize();

			boosterItemView1.SetAmount(3);
			boosterItemView1.SetGemAmount(50);

			boosterItemView2.SetAmount(5);
			boosterItemView2.SetGemAmount(75);

			boosterItemView3.SetAmount(10);
			boosterItemView3.SetGemAmount(135);
		}
		else if (boosterType == BoosterType.BIRD)
		{
			txtDescription.text = "Horizontal stripe to\nremove a whole line!";

			imgIcon1.sprite = sprInGameStripeHorizontal;
			imgIcon2.sprite = sprInGameStripeHorizontal;
			imgIcon3.sprite = sprInGameStripeHorizontal;
			imgIcon1.SetNativeSize();
			imgIcon2.SetNativeSize();
			imgIcon3.SetNativeSize();

			boosterItemView1.SetAmount(3);
			boosterItemView1.SetGemAmount(75);

			boosterItemView2.SetAmount(5);
			boosterItemView2.SetGemAmount(115);

			boosterItemView3.SetAmount(10);
			boosterItemView3.SetGemAmount(215);
		}
		else if (boosterType == BoosterType.OCTOPUS)
		{
			txtDescription.text = "Vertical stripe to\nremove a whole column!";

			imgIcon1.sprite = sprInGameStripeVertical;
			imgIcon2.sprite = sprInGameStripeVertical;
			imgIcon3.sprite = sprInGameStripeVertical;
			imgIcon1.SetNativeSize();
			imgIcon2.SetNativeSize();
			imgIcon3.SetNativeSize();

			boosterItemView1.SetAmount(3);
			boosterItemView1.SetGemAmount(100);

			boosterItemView2.SetAmount(5);
			boosterItemView2.SetGemAmount(155);

			boosterItemView3.SetAmount(10);
			boosterItemView3.SetGemAmount(285);
		}
		else if (boosterType == BoosterType.SUPER_COLOR)
		{
			txtDescription.text = "Super color to\nremove a kind of color!";

			imgIcon1.sprite = sprInGameSuperColor;
			imgIcon2.sprite = sprInGameSuperColor;
			imgIcon3.sprite = sprInGameSuperColor;
			imgIcon1.SetNativeSize();
			imgIcon2.SetNativeSize();
			imgIcon3.SetNativeSize();

			boosterItemView1.SetAmount(3);
			boosterItemView1.SetGemAmount(175);

			boosterItemView2.SetAmount(5);
			boosterItemView2.SetGemAmount(280);

			boosterItemView3.SetAmount(10);
			boosterItemView3.SetGemAmount(535);
		}

		base.Show(callBack);
	}

	/// <summary>
	/// Pairs with Show, so the gem meter is shown only while the shop is open.
	/// </summary>
	public override void Hide(TweenCallback callback = null)
	{
		SetGemMeterVisible(false);
		base.Hide(callback);
	}
}
