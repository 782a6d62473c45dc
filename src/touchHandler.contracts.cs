using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class touchHandler {

	/* Contract */
	void activateContract(bool on)
	{
		ContractActive = on;
		// The tier menu and the contract's source list take turns; leaving hides the list, which the callers empty.
		ContractMenu.SetActive(!on);
		ContractTiles.SetActive(on);
		if (on)
		{
			// The items stay the save's own entries, so the signing can find them by uniqueid.
			conSorted = sScript.gameSave.Where(o => o.quality == contractQuality && o.stattrak == contractStatTrak && !bannedWeapons.Contains(o.id)).ToList();
			ccurrentPage = 0;
			refreshConInventory();
			refreshContract();
		}
	}

	void refreshConInventory()
	{
		// Sorted as the inventory, so items tapped back out of the contract return to their place.
		conSorted = conSorted.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
		int perPage = ContractTiles.transform.childCount;
		int lastPage = (conSorted.Count - 1) / perPage;
		ccurrentPage = Math.Max(0, Math.Min(ccurrentPage, lastPage));
		ContractFadeLeft.SetActive(ccurrentPage > 0);
		ContractFadeRight.SetActive(ccurrentPage < lastPage);
		ConInvInfoText.SetActive(ContractActive && conSorted.Count == 0);
		drawConTiles(ContractTiles, conSorted, ccurrentPage * perPage);
	}

	void refreshContract()
	{
		drawConTiles(ContractInventory, contractSelectedItems, 0);
	}

	/// <summary>
	/// Shows items[i..] on the tiles; each tile is named with its index in items.
	/// </summary>
	void drawConTiles(GameObject tiles, List<saveInfo> items, int i)
	{
		string[] wear = { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" };
		foreach (Transform tile in tiles.transform)
		{
			if (i < items.Count)
			{
				saveInfo s = items[i];
				double price = pricez.PricesDatabase[s.id].p_price[(s.stattrak ? 5 : 0) + 4 - s.worn];
				tile.name = i.ToString();
				setItemIcon(tile.gameObject, s.id);
				foreach (Transform child in tile)
				{
					if ((child.name == "itemName" || child.name == "itemNameShadow") && s.stattrak)
						child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
					else if (child.name == "itemQuality")
						child.GetComponent<TextMesh>().text = wear[s.worn];
					else if (child.name == "itemPrice" || child.name == "itemPriceShadow")
						child.GetComponent<TextMesh>().text = price > 0 ? "$" + price.ToString("F") : string.Empty;
				}
			}
			tile.gameObject.SetActive(i < items.Count);
			i++;
		}
	}
	/* ~Contract */

	/* Shop */
	void RefreshShopBuy(int id)
	{
		currentShopBuySkin = id;
		Weapon w = itemz.WeaponsDatabase[id];
		ShopBuyPicPic.sprite = dictSprites[w.sprite];
		ShopBuyPicStripe.color = RarityColors[w.quality];
		ShopBuyPicName.text = w.name;
		ShopBuyBalanceNumber.text = sScript.p_currentGem.ToString("N0");
		ShopBuySkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
		for (int k = 0; k < 10; k++)
		{
			// Button k asks for price slot 4..0 (k 0..4) or StatTrak slot 9..5 (k 5..9), as the quality0..9 taps do.
			int slot = k < 5 ? 4 - k : 14 - k;
			ShopBuyQualityList[k].SetActive(pricez.PricesDatabase[id].p_price[slot] > 0 && !ShopBannedWeapons.Contains(id));
			ShopBuyQualityCheckmark[k].SetActive(sScript.p_collectionItemsz[id * 15 + slot]);
		}
	}
	/* ~Shop */

	/* Old shop */
	// One category of every item (index == id), sold Factory New for gems.
	ShopItem[][] jArray;
	int chType, ShopBuyedSkin;

	void ShopFirst()
	{
		if (jArray == null)
			jArray = new ShopItem[][] { itemz.WeaponsDatabase.Select(w => new ShopItem { id = w.id, price = Math.Max(50, (int)(pricez.PricesDatabase[w.id].p_price[4] * 16)), owned = sScript.p_collectionItemsz[w.id * 15 + 4] }).ToArray() };
		for (int i = 0; i < 8 && i < jArray[chType].Length && i < ShopSkinTiles.transform.childCount; i++)
		{
			Transform tile = ShopSkinTiles.transform.GetChild(i);
			tile.gameObject.SetActive(true);
			setItemIcon(tile.gameObject, jArray[chType][i].id);
			ShopSkinHandler handler = tile.GetChild(0).GetComponent<ShopSkinHandler>();
			handler.skin = jArray[chType][i];
			handler.UpdateBuy();
		}
	}

	void clear(GameObject parent)
	{
		foreach (Transform child in parent.transform)
			child.gameObject.SetActive(false);
	}

	void goBack()
	{
		BuyConfirm.SetActive(false);
		BuyConfirm_();
	}
	/* ~Old shop */
}
