/*
 * Shows one shop offer, a booster count and a gem price. When the offer is selected, it sends the
 * shop's current booster type with this count and price to the injected purchase command.
 */
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoosterItemView : View
{
	public TextMeshProUGUI txtBoosterAmount;
	public TextMeshProUGUI txtGemAmount;

	public int amount;

	public int gemAmount;

	[Inject]
	public BoosterPurchaseCommand boosterPurchaseCommand { get; set; }

	protected override void Start()
	{
		base.Start();

		txtBoosterAmount.text = "x" + amount.ToString();
		txtGemAmount.text = gemAmount.ToString();
	}

	public void SetAmount(int amount)
	{
		this.amount = amount;
		txtBoosterAmount.text = amount.ToString();
	}

	public void SetGemAmount(int gemAmount)
	{
		this.gemAmount = gemAmount;
		txtGemAmount.text = gemAmount.ToString();
	}

	/// <summary>
	/// amount and gemAmount are whatever SetAmount and SetGemAmount last wrote, or else the
	/// inspector values.
	/// </summary>
	public void OnItemSelected()
	{
		// The booster type is the one the shop was shown for.
		boosterPurchaseCommand.Execute(new BoosterItemData(BoosterShopView.boosterType, amount, gemAmount));
	}
}
