using UnityEngine;

/// <summary>
/// The gem icon beside the shop balance: writes the balance and moves the gem to the end of the number.
/// </summary>
public class BalanceGem : MonoBehaviour
{
	public GameObject saveScript;
	public TextMesh ShopSkinBalanceNumber;

	public void UpdateBalance()
	{
		ShopSkinBalanceNumber.text = saveScript.GetComponent<saveData>().p_currentGem.ToString("N0");
		transform.localPosition = new Vector3(0.053466f + new TextSize(ShopSkinBalanceNumber).GetTextWidth(ShopSkinBalanceNumber.text) / 2f, transform.localPosition.y, 0f);
	}
}
