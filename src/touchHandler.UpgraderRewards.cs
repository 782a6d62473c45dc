/*
 * Works out what the upgrader can give for the selected skin, then shows the chosen reward.
 * UpgraderUpdateRewards checks every price entry against u_SelectedSkinPrice and sorts the matches
 * into four lists, one per multiplier band. It then drops weapons listed in
 * jackpotScript.JackpotbannedWeapons and picks one random index per list into rewardRnd, using -1
 * for an empty list. UpgraderSetRightSkin reads the pick for u_SelectedMultiplier, stores it in
 * upgrWinSkin and fills the output panel. It relies on upgrRewards and rewardRnd having been
 * rebuilt for the current selection before it runs.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;

public partial class touchHandler : MonoBehaviour {

	/// <summary>
	/// Leaves upgrWinSkin null and the button grayed when there is nothing to win. The rolling
	/// check comes first, so the panel and upgrWinSkin stay frozen during a roll even if the
	/// selection changes.
	/// </summary>
	void UpgraderSetRightSkin(){
		//No touchable interractions when rolling
		if(u_UpgraderRunning){
			return;
		}
		//Disable Upgrade Button if there isn't a skin selected
		else if(u_selectedItem == null) {
			upgrWinSkin = null;
			UpgrUpgradeGray.SetActive(true);
			UpgrRightItemIcon.SetActive(false);
			UpgrRightItemText.text = "POSSIBLE\n\n\n\n\n\nREWARDS";
			return;
		}
		//Disable Upgrade button if there are no available rewards
		else if(rewardRnd[u_SelectedMultiplier] == -1){
			upgrWinSkin = null;
			UpgrUpgradeGray.SetActive(true);
			UpgrRightItemIcon.SetActive(false);
			UpgrRightItemText.text = "NO UPGRADES\n\n\n\n\n\nAVAILABLE";
		}
		//Enable Upgrade Button and show skin in the 'Output' panel
		else {

			// Quality comes from the weapons database by id, not from the reward entry; the other
			// fields are copied from the pre-picked reward.
			upgrWinSkin = new saveInfo(upgrRewards[u_SelectedMultiplier][rewardRnd[u_SelectedMultiplier]].uniqueid, 
			                               upgrRewards[u_SelectedMultiplier][rewardRnd[u_SelectedMultiplier]].id,
			                               itemz.WeaponsDatabase[upgrRewards[u_SelectedMultiplier][rewardRnd[u_SelectedMultiplier]].id].quality,
			                               upgrRewards[u_SelectedMultiplier][rewardRnd[u_SelectedMultiplier]].worn,
			                               upgrRewards[u_SelectedMultiplier][rewardRnd[u_SelectedMultiplier]].stattrak);

			UpgrUpgradeGray.SetActive(false);

			// Set to 5 for StatTrak and used as the offset into the price columns. It is assigned
			// only while handling the itemName child, so itemPrice and itemCheckmark read the
			// right value only if itemName comes before them among the children.
			var stattrakToAdd = 0;
			foreach (Transform child in UpgrRightItemIcon.transform) {
				// Apply text
				if (child.name == "itemName") {
					// Splits names of the form "weapon | skin": for "AK-47 | Redline" the bar is
					// at 6, which gives "AK-47" here and Substring(8, 15 - 6 - 2) = "Redline" for
					// the skin. A name needs a bar with a space on each side.
					child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrWinSkin.id].name.Substring(0, itemz.WeaponsDatabase[upgrWinSkin.id].name.IndexOf("|") - 1);
					if (upgrWinSkin.stattrak) {
						child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
						stattrakToAdd = 5;
					} else {
						stattrakToAdd = 0;
					}
				} else if (child.name == "itemNameShadow") {
					child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrWinSkin.id].name.Substring(0, itemz.WeaponsDatabase[upgrWinSkin.id].name.IndexOf("|") - 1);
				} else if (child.name == "itemSkin") {
					child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrWinSkin.id].name.Substring(itemz.WeaponsDatabase[upgrWinSkin.id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[upgrWinSkin.id].name.Length - itemz.WeaponsDatabase[upgrWinSkin.id].name.IndexOf("|") - 2);
				} else if (child.name == "itemSkinShadow") {
					child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrWinSkin.id].name.Substring(itemz.WeaponsDatabase[upgrWinSkin.id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[upgrWinSkin.id].name.Length - itemz.WeaponsDatabase[upgrWinSkin.id].name.IndexOf("|") - 2);
				}
				//Apply Pic
				else if (child.name == "itemPic") {
					Sprite sprite = dictSprites[itemz.WeaponsDatabase[upgrWinSkin.id].sprite];
					child.GetComponent<SpriteRenderer>().sprite = sprite;
				}
				//Apply Rarity
				else if (child.name == "itemRarity") {
					// A quality outside 0..6 leaves the previous color on the sprite.
					if (itemz.WeaponsDatabase[upgrWinSkin.id].quality >= 0 && itemz.WeaponsDatabase[upgrWinSkin.id].quality <= 6) {
						child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[upgrWinSkin.id].quality];
					}
				}
				//Apply Quality
				else if (child.name == "itemQuality") {
					// Maps worn 0..4 to the wear names; any other value keeps the previous text.
					if (upgrWinSkin.worn == 0) {
						child.GetComponent<TextMesh>().text = "Factory New";
					} 
					if (upgrWinSkin.worn == 1) {
						child.GetComponent<TextMesh>().text = "Minimal Wear";
					}
					if (upgrWinSkin.worn == 2) {
						child.GetComponent<TextMesh>().text = "Field-Tested";
					}
					if (upgrWinSkin.worn == 3) {
						child.GetComponent<TextMesh>().text = "Well-Worn";
					}
					if (upgrWinSkin.worn == 4) {
						child.GetComponent<TextMesh>().text = "Battle-Scarred";
					}
				}
				//Apply Price
				else if (child.name == "itemPrice") {
					// The column is stattrakToAdd + 4 - worn, which undoes the mapping in
					// UpgraderUpdateRewards. StatTrak Factory New (worn 0) reads column 9, and
					// plain Battle-Scarred (worn 4) reads column 0. A price of zero or less shows
					// blank.
					if(pricez.PricesDatabase[upgrWinSkin.id].p_price[stattrakToAdd + 4 - upgrWinSkin.worn] > 0) {
						child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[upgrWinSkin.id].p_price[stattrakToAdd + 4 - upgrWinSkin.worn].ToString("F");
					} else {
						child.GetComponent<TextMesh>().text = string.Empty;
					}
				} else if (child.name == "itemPriceShadow") {
					if(pricez.PricesDatabase[upgrWinSkin.id].p_price[stattrakToAdd + 4 - upgrWinSkin.worn] > 0) {
						child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[upgrWinSkin.id].p_price[stattrakToAdd + 4 - upgrWinSkin.worn].ToString("F");
					} else {
						child.GetComponent<TextMesh>().text = string.Empty;
					}
				}
				//Apply Checkmark
				else if (child.name == "itemCheckmark") {
					// The collection keeps 15 flags per weapon id, so id 2 in column 9 is flag 39.
					if (sScript.p_collectionItemsz[upgrWinSkin.id * 15 + (stattrakToAdd + 4 - upgrWinSkin.worn)]) {
						child.gameObject.SetActive(true);
					} else {
						child.gameObject.SetActive(false);
					}
				}
			}
			// Shown only after every child has been filled, so a stale item is never visible with
			// a new name.
			UpgrRightItemIcon.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Rebuilds the four candidate lists and their random picks from u_SelectedSkinPrice.
	/// </summary>
	void UpgraderUpdateRewards(){

		//Clear out the possible upgrade rewards
		upgrRewards.Clear();
		// One list per multiplier index 0..3, in the same order as the price bands below.
		upgrRewards.Add(new List<UpgraderSkin>());
		upgrRewards.Add(new List<UpgraderSkin>());
		upgrRewards.Add(new List<UpgraderSkin>());
		upgrRewards.Add(new List<UpgraderSkin>());


		// With no usable input price, every band is marked empty and the lists stay empty.
		if(u_SelectedSkinPrice <= 0){rewardRnd = new int[] {-1, -1, -1, -1}; return;}
		//All possible skins that will show if the user wants to upgrade.

		for(var i = 0; i < pricez.PricesDatabase.Count; i++){
			//Loop through conditions. 0-4 are for non-ST, and 5-9 are for ST skins.
			for (int j = 0; j < 10; j++){
				//Used to indentify wether the skin is an ST skin.
				bool stattrak=false;
				//Variable for the skin's condition (0-4).
				int k; 

				//IF ST skin...
				if(j>=5) {
					// Columns run from worst to best wear: j=5 gives StatTrak Battle-Scarred
					// (k=4), j=9 gives StatTrak Factory New (k=0), and for plain skins j=0 gives
					// k=4.
					k=9-j;
					stattrak=true;
				}
				//Not ST skin
				else {
					k= 4-j;
				}
				
				//1.4x - 1.6x of input price.
				if(pricez.PricesDatabase[i].p_price[j]>u_SelectedSkinPrice*1.40f && pricez.PricesDatabase[i].p_price[j]<u_SelectedSkinPrice*1.60f){
					// Every candidate built in one call gets the same uniqueid, openedCases + 1.
					upgrRewards[0].Add(new UpgraderSkin(sScript.openedCases+1, i, k, pricez.PricesDatabase[i].p_price[j],stattrak));
				}
				
				//1.75x - 2.25x of input price.
				if(pricez.PricesDatabase[i].p_price[j]>u_SelectedSkinPrice*1.75f && pricez.PricesDatabase[i].p_price[j]<u_SelectedSkinPrice*2.25f){
					upgrRewards[1].Add(new UpgraderSkin(sScript.openedCases+1, i, k, pricez.PricesDatabase[i].p_price[j],stattrak));
				}
				
				//4.25x - 5.75x of input price.
				if(pricez.PricesDatabase[i].p_price[j]>u_SelectedSkinPrice*4.25f && pricez.PricesDatabase[i].p_price[j]<u_SelectedSkinPrice*5.75f){
					upgrRewards[2].Add(new UpgraderSkin(sScript.openedCases+1, i, k, pricez.PricesDatabase[i].p_price[j],stattrak));
				}	
				
				//9.00x - 11.00x of input price.
				if(pricez.PricesDatabase[i].p_price[j]>u_SelectedSkinPrice*9.00f && pricez.PricesDatabase[i].p_price[j]<u_SelectedSkinPrice*11.00f){
					upgrRewards[3].Add(new UpgraderSkin(sScript.openedCases+1, i, k, pricez.PricesDatabase[i].p_price[j],stattrak));
				}
			}
		}
		//Now that we have all the possible skins, we need to eliminate bannedweapons.
		//This can be done using the bannedweapons array within the JackpotScript.
		for (int i = 0; i < upgrRewards.Count(); i++) {
			// Walks backwards so that RemoveAt does not shift an unvisited entry into the current
			// slot. The break stops the banned check once the entry is gone.
			for (int j = upgrRewards[i].Count() - 1; j >= 0; j--) {
				for (int k = 0; k < jackpotScript.JackpotbannedWeapons.Count(); k++) {
					if (upgrRewards[i][j].id == jackpotScript.JackpotbannedWeapons[k]) {
						upgrRewards[i].RemoveAt(j);
						break;
					}
				}
			}
		}
		
		rewardRnd = new int[4];
		for (int i = 0; i < 4; i++) {
			if(upgrRewards[i].Count() == 0) {
				rewardRnd[i] = -1;
			} else {
				// Unity's integer Random.Range excludes the maximum, so the pick is a valid index
				// from 0 to Count - 1.
				rewardRnd[i] = Random.Range(0, upgrRewards[i].Count());
			}
		}
	}
}
