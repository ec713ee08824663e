/*
 * Shows a reward amount by copying the given string into its text label.
 */
using TMPro;
using UnityEngine;

public class RewardItemView : MonoBehaviour
{
	public TextMeshProUGUI txtAmount;

	public void SetAmountText(string amount)
	{
		txtAmount.text = amount;
	}
}
