using UnityEngine;

/// <summary>
/// Sits on child 0 of an old-shop tile and shows whether its skin can still be bought.
/// </summary>
public class ShopSkinHandler : MonoBehaviour
{
	public ShopItem skin;

	public void UpdateBuy()
	{
		GetComponent<TextMesh>().text = skin.owned ? "Owned" : skin.price.ToString("N0");
	}
}
