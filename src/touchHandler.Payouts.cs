/*
 * Settles the upgrader, jackpot and coinflip games and fills the case preview grid, as part of the
 * touchHandler class. UpgraderInitialize resets the upgrader screen. It then restores the
 * selection through UpgraderMultiplier and the arrow animation through a looping timer tween that
 * drives UpgraderGlow. The jackpot and coinflip handlers share one pattern: bump counters in
 * sScript, award XP, remove staked items from sScript.gameSave, add won items with AddSkinNoSave,
 * and write everything with one sScript.Save call. Prices come from pricez.PricesDatabase, mostly
 * through a slot index built from the stattrak flag and the worn value. refreshCases lists a
 * crate's items and fills the preview tiles through setItemIcon.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Random=UnityEngine.Random;

public partial class touchHandler : MonoBehaviour
{
	/// <summary>
	/// Returns the upgrader to its empty state. Both selections are cleared before
	/// UpgraderMultiplier runs, so it shows the table percentage for multiplier 0 rather than a
	/// price-based chance, unless u_UpgraderRunning makes it return early.
	/// </summary>
	private void UpgraderInitialize()
	{
		u_selectedItem = null;
		upgrWinSkin = null;
		for (int i = 0; i < UpgrArrowGlow.Count(); i++)
		{
			UpgrArrowGlow[i].SetActive(false);
		}
		UpgrConfirmButton.SetActive(false);
		UpgrConfirmGray.SetActive(true);
		UpgrLeftItemIcon.SetActive(false);
		UpgrRightItemIcon.SetActive(false);
		UpgrRightItemText.text = "POSSIBLE\n\n\n\n\n\nREWARDS";
		UpgrUpgradeButton.SetActive(true);
		UpgrUpgradeGray.SetActive(true);
		u_SelectedMultiplier = 0;
        UpgrResultFade.gameObject.SetActive(false);
        UpgrBackGray.SetActive(false);
        u_ArrowGlowTween.Kill();
        UpgraderSetRightSkin();
        UpgraderMultiplier();
        // A throwaway int tween from 0 to 1 over one second, looped forever, acts as a repeating
        // one-second timer, and each completed loop advances the arrow glow one step. The previous
        // timer is killed above so that a second call does not leave two timers running.
        int v = 0;
        u_ArrowGlowTween = DOTween.To(() => v, x => v = x, v + 1, 1f).SetLoops(-1).OnStepComplete(() =>
        {
            UpgraderGlow(0);
        });
        // The fade cover starts fully transparent in the panel's dark colour and fades in over one
        // second. Only once it is opaque are the particles, weapon icon, result circles and the
        // cover itself hidden.
        UpgrResultFade.color = new Color32(31, 38, 45, 0);
        UpgrResultFade.gameObject.SetActive(true);
        UpgrResultFade.DOFade(1, 1).SetEase(Ease.InOutCubic).OnComplete(() =>
        {
            u_Particles.gameObject.SetActive(false);
            UpgrResultFade.gameObject.SetActive(false);
            UpgrWeaponIcon.gameObject.SetActive(false);
            UpgrResultCircle[0].gameObject.SetActive(false);
            UpgrResultCircle[1].gameObject.SetActive(false);
            UpgrResultCircle[2].gameObject.SetActive(false);
        });
        // Any running refresh countdown is stopped, and the refresh button gets its ready colour
        // back and becomes clickable again.
        u_RefreshTimer.Kill();
        UpgrRefreshIcon.SetActive(true);
        UpgrRefreshTimer.gameObject.SetActive(false);
        UpgrRefreshButton.color = new Color32(53, 152, 230, 255);
        UpgrRefreshButton.GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Highlights the selected multiplier tile and updates the chance texts. It does nothing while
    /// an upgrade is running or when u_SelectedMultiplier is outside the UpgrMulti range, and
    /// u_Multiplier then keeps its old value.
    /// </summary>
    private void UpgraderMultiplier()
	{
        if (u_UpgraderRunning)
        {
            return;
        }
        if (u_SelectedMultiplier < 0 || u_SelectedMultiplier >= UpgrMulti.Count())
        {
            return;
        }
		// Every tile is first painted dark with white text, then the chosen tile gets the inverted
		// light colours, so exactly one tile stands out.
		for(int i = 0; i < UpgrMulti.Count(); i++)
		{
			UpgrMulti[i].color = new Color32(31,38, 45, 255);
            UpgrMultiText[i].color = new Color32(255, 255, 255, 255);
		}
        u_Multiplier = u_SelectedMultiplier;
		UpgrMulti[u_SelectedMultiplier].color = new Color32(220, 221, 222, 255);
        UpgrMultiText[u_SelectedMultiplier].color = new Color32(31, 38, 45, 255);
		
		UpgrChancesText.text = UpgraderMultiplierChancesText[u_SelectedMultiplier];
        // Without a target skin, the chance comes from a fixed per-multiplier table. With a target
        // skin, it is computed from the two prices, and u_selectedItem must then be set.
        if (upgrWinSkin == null)
        {
            UpgrPercentText.text = UpgraderMultiplierPercent[u_SelectedMultiplier].ToString("N0") + "%";
        }
        else
        {
            // The price slot is (stattrak ? 5 : 0) + 4 - worn, so worn 1 with stattrak gives slot
            // 8, and worn 4 without stattrak gives slot 0. The chance is the price ratio times 95:
            // a 10 item against a 40 target gives 0.25 * 0.95 * 100 = 23.75, shown as 24%.
            double itemPrice = pricez.PricesDatabase[u_selectedItem.id].p_price[(u_selectedItem.stattrak ? 5 : 0) + 4 - u_selectedItem.worn];
            double targetPrice = pricez.PricesDatabase[upgrWinSkin.id].p_price[(upgrWinSkin.stattrak ? 5 : 0) + 4 - upgrWinSkin.worn];
            double chance = (itemPrice/targetPrice)*0.95*100;
            UpgrPercentText.text = chance.ToString("N0") + "%";
        }

	}
	/// <summary>
	/// Moves the single lit arrow one place forward and wraps at the end. With four arrows, index 3
	/// becomes 4 and wraps to 0. A negative stored index is reset to the last arrow.
	/// </summary>
	private void UpgraderGlow(int type)
	{
		u_ArrowGlowing++;
		if (u_ArrowGlowing >= UpgrArrowGlow.Count())
		{
			u_ArrowGlowing = 0;
		}
		else if(u_ArrowGlowing < 0)
		{
			u_ArrowGlowing = UpgrArrowGlow.Count() - 1;
		}
		
		for (int i = 0; i < UpgrArrowGlow.Count(); i++)
		{
			UpgrArrowGlow[i].SetActive(false);
		}
		UpgrArrowGlow[u_ArrowGlowing].SetActive(true);
	}

	
	
	/// <summary>
	/// A plain data holder for an upgrader item; the constructor copies each argument into the
	/// matching field.
	/// </summary>
	public class UpgraderSkin
	{
		public int uniqueid;
		public int id;
		public int worn;
		public double price;
		public bool stattrak;
		public UpgraderSkin (int uniqueidz, int idz, int wornz, double pricez, bool stattrakz)
		{
			uniqueid = uniqueidz;
			id = idz;
			worn = wornz;
			price = pricez;
			stattrak = stattrakz;
		}
		
	}
  
	/// <summary>
	/// Settles a won jackpot. The staked items' prices are subtracted from s_totalJackpotearn and
	/// the pot's prices are added, so the total tracks the net value gained. XP is difficulty * 3 +
	/// 10, e.g. 16 at difficulty 2.
	/// </summary>
	public void JackpotWon()
	{
		sScript.s_totalJackpot++;
		sScript.s_totalJackpotwin++;
		
		
		AddXP(jackpotScript.difficulty * 3 + 10);
		
		for (int a = 0; a< contractSelectedItems.Count; a++)
		{
			if (pricez.PricesDatabase[contractSelectedItems[a].id].p_price[((contractSelectedItems[a].stattrak) ? 5 : 0) + 4 - contractSelectedItems[a].worn] > 0)
			{
				sScript.s_totalJackpotearn -= (float) pricez.PricesDatabase[contractSelectedItems[a].id].p_price[((contractSelectedItems[a].stattrak) ? 5 : 0) + 4 - contractSelectedItems[a].worn] ;
			}
			
			
			// The save index is looked up again for each item because every RemoveAt shifts the
			// positions of later entries.
			sScript.gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[a]));
		}
		
		
		// The list is cleared after the loop, not inside it, so the loop's count stays fixed while
		// the loop runs.
		contractSelectedItems.Clear();
		
		
		for (int i = 0; i < jackpotScript.JackpotList.Count; i++)
		{
			sScript.s_totalSkins++;
			// Qualities 0 to 6 each bump one rarity counter. Any other value still counts in
			// s_totalSkins but lands in no rarity bucket.
			int quality = itemz.WeaponsDatabase[jackpotScript.JackpotList[i].id].quality;
			if(quality == 0)
			{
				sScript.s_totalWhite++;
			}
			else if(quality == 1)
			{
				sScript.s_totalLightb++;
			}
			else if(quality == 2)
			{
				sScript.s_totalBlue++;
			}
			else if(quality == 3)
			{
				sScript.s_totalViolet++;
			}
			else if(quality == 4)
			{
				sScript.s_totalPink++;
			}
			else if(quality == 5)
			{
				sScript.s_totalRed++;
			}
			else if(quality == 6)
			{
				sScript.s_totalRare++;
			}
			
			if (jackpotScript.JackpotList[i].stattrak)
			{
				sScript.s_totalStattrak++;
			}
			
			
			// Items with no positive price add nothing to the earnings, though they are still
			// added to the inventory below.
			if (pricez.PricesDatabase[jackpotScript.JackpotList[i].id].p_price[((jackpotScript.JackpotList[i].stattrak) ? 5 : 0) + 4 - jackpotScript.JackpotList[i].worn] > 0)
			{
				sScript.s_totalJackpotearn += (float) pricez.PricesDatabase[jackpotScript.JackpotList[i].id].p_price[((jackpotScript.JackpotList[i].stattrak) ? 5 : 0) + 4 - jackpotScript.JackpotList[i].worn] ;
			}

			// AddSkinNoSave is called for each item, and the single sScript.Save at the end writes
			// all removals and additions together.
			AddSkinNoSave(new saveInfo(sScript.openedCases, jackpotScript.JackpotList[i].id, itemz.WeaponsDatabase[jackpotScript.JackpotList[i].id].quality, jackpotScript.JackpotList[i].worn, jackpotScript.JackpotList[i].stattrak));
		}
		
		
		sScript.Save();
		
	}
  
  
	/// <summary>
	/// Settles a lost jackpot: the staked items' prices go to s_totalJackpotlost and the items are
	/// removed from the save, with nothing added. XP is difficulty * 2 + 5, e.g. 9 at difficulty 2.
	/// </summary>
	public void JackpotLost()
	{
		sScript.s_totalJackpot++;
		sScript.s_totalJackpotlose++;
		
		AddXP(jackpotScript.difficulty * 2 + 5);
		
		for (int a = 0; a< contractSelectedItems.Count; a++)
		{
			if (pricez.PricesDatabase[contractSelectedItems[a].id].p_price[((contractSelectedItems[a].stattrak) ? 5 : 0) + 4 - contractSelectedItems[a].worn] > 0)
			{
				sScript.s_totalJackpotlost += (float) pricez.PricesDatabase[contractSelectedItems[a].id].p_price[((contractSelectedItems[a].stattrak) ? 5 : 0) + 4 - contractSelectedItems[a].worn] ;
			}
			sScript.gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[a]));
		}
		contractSelectedItems.Clear();
		
		
		sScript.Save();
	}
	
	/// <summary>
	/// Settles a won coinflip by adding every opponent item to the inventory. Unlike the jackpot,
	/// the player's own stake is not removed here.
	/// </summary>
	public void CoinflipWon()
	{
		sScript.s_totalCoinflip++;
		sScript.s_totalCoinflipwin++;
		
		AddXP(20);
		
		
		for (int i = 0; i < cScr.c_CurrentOpponentWeps.Count; i++)
		{
			
			bool stattrak = false;
			int cond = 0;
			
			// quality2 packs the stattrak flag and the worn value. A value of 5 or more means
			// stattrak with worn = quality2 - 5, so 7 gives stattrak, worn 2 and price slot 5 + 4
			// - 2 = 7.
			if (cScr.c_CurrentOpponentWeps[i].quality2 >= 5)
			{
				stattrak = true;
				cond = cScr.c_CurrentOpponentWeps[i].quality2-5;
			}
			else
			{
				stattrak = false;
				cond = cScr.c_CurrentOpponentWeps[i].quality2;
			}
			
			
			sScript.s_totalSkins++;
			int quality = itemz.WeaponsDatabase[cScr.c_CurrentOpponentWeps[i].id2].quality;
			if(quality == 0)
			{
				sScript.s_totalWhite++;
			}
			else if(quality == 1)
			{
				sScript.s_totalLightb++;
			}
			else if(quality == 2)
			{
				sScript.s_totalBlue++;
			}
			else if(quality == 3)
			{
				sScript.s_totalViolet++;
			}
			else if(quality == 4)
			{
				sScript.s_totalPink++;
			}
			else if(quality == 5)
			{
				sScript.s_totalRed++;
			}
			else if(quality == 6)
			{
				sScript.s_totalRare++;
			}
			
			
			
			if (stattrak)
			{
				sScript.s_totalStattrak++;
			}
			
			
			
			
			if (pricez.PricesDatabase[cScr.c_CurrentOpponentWeps[i].id2].p_price[((stattrak) ? 5 : 0) + 4 - cond] > 0)
			{
				sScript.s_totalCoinflipearn += (float) pricez.PricesDatabase[cScr.c_CurrentOpponentWeps[i].id2].p_price[((stattrak) ? 5 : 0) + 4 - cond] ;
			}
			
			
			AddSkinNoSave(new saveInfo(sScript.openedCases, cScr.c_CurrentOpponentWeps[i].id2, itemz.WeaponsDatabase[cScr.c_CurrentOpponentWeps[i].id2].quality, cond, stattrak));
		}
		
		sScript.Save();
	}
  
  
	/// <summary>
	/// Settles a lost coinflip. Each item in cScr.c_CurrentPlayer is priced into
	/// s_totalCoinfliplost and removed from the save, with its index found again each time because
	/// removals shift the list.
	/// </summary>
	public void CoinflipLost()
	{
		sScript.s_totalCoinflip++;
		sScript.s_totalCoinfliplose++;
		
		AddXP(10);
		
		
		for (int a = 0; a< cScr.c_CurrentPlayer.Count; a++)
		{
			
			if (pricez.PricesDatabase[cScr.c_CurrentPlayer[a].id].p_price[((cScr.c_CurrentPlayer[a].stattrak) ? 5 : 0) + 4 - cScr.c_CurrentPlayer[a].worn] > 0)
			{
				sScript.s_totalCoinfliplost += (float) pricez.PricesDatabase[cScr.c_CurrentPlayer[a].id].p_price[((cScr.c_CurrentPlayer[a].stattrak) ? 5 : 0) + 4 - cScr.c_CurrentPlayer[a].worn] ;
			}
			
			sScript.gameSave.RemoveAt(FindWeaponIndex(cScr.c_CurrentPlayer[a])); 
		}
		
		
		
		
		
		sScript.Save();
	}
	
	
	/// <summary>
	/// Loads crate id into the preview. list gets the crate's weapons ordered by quality, with
	/// equal qualities keeping database order, and each child tile of possibledrops is filled in
	/// that order.
	/// </summary>
	public void refreshCases(int id, int knife)
	{
		currentCase = id;
		
		list = (from weapons in itemz.WeaponsDatabase where (weapons.crate == id) orderby weapons.quality ascending select weapons).ToList();
		
		int i = 0;
		foreach(Transform a in possibledrops.transform)
	 	{	
			 
			 if (i < list.Count)
			 {
				 setItemIcon(a.gameObject, list[i].id);
				 i++;
			 }
			 else if (i == list.Count)
			 {
				 if (knife == 1)
				 {
					 setItemIcon(a.gameObject, 455);
					 i++;
				 }
				 else if (knife == 2)
				 {
					 setItemIcon(a.gameObject, 456);
					 i++;
				 }
				 else if (knife == 3)
				 {
					 setItemIcon(a.gameObject, 457);
					 i++;
				 }
				 else if (knife == 4)
				 {
					 setItemIcon(a.gameObject, 458);
					 i++;
				 }
				 else if (knife == 5)
				 {
					 setItemIcon(a.gameObject, 490);
					 i++;
				 }
				 else if (knife == 6)
				 {
					 setItemIcon(a.gameObject, 572);
					 i++;
				 }
				 else if (knife == 7)
				 {
					 setItemIcon(a.gameObject, 592);
					 i++;
				 }
				 else if (knife == 8)
				 {
					 setItemIcon(a.gameObject, 642);
					 i++;
				 }
				 else if (knife == 9)
				 {
					 setItemIcon(a.gameObject, 740);
					 i++;
				 }
				 else if (knife == 10)
				 {
					 setItemIcon(a.gameObject, 790);
					 i++;
				 }
				 
			 }
			 
	 	}	
		
		if (knife > 0)
		{
			i++;
		}
		
		// The same knife ids as above are appended to list so that itemsamount counts the knife
		// too, and the two mappings must stay in step. For example, 12 weapons plus knife 3 gives
		// itemsamount 13.
		if (knife == 1)
			list.Add(itemz.WeaponsDatabase[455]);
		if (knife == 2)
			list.Add(itemz.WeaponsDatabase[456]);
		if (knife == 3)
			list.Add(itemz.WeaponsDatabase[457]);
		if (knife == 4)
			list.Add(itemz.WeaponsDatabase[458]);
		if (knife == 5)
			list.Add(itemz.WeaponsDatabase[490]);
		if (knife == 6)
			list.Add(itemz.WeaponsDatabase[572]);
		if (knife == 7)
			list.Add(itemz.WeaponsDatabase[592]);
		if (knife == 8)
			list.Add(itemz.WeaponsDatabase[642]);
		if (knife == 9)
			list.Add(itemz.WeaponsDatabase[740]);
		if (knife == 10)
			list.Add(itemz.WeaponsDatabase[790]);
		
		
		itemsamount = list.Count;
		// Switching possibledrops off and on again fires OnDisable and OnEnable on its components.
		possibledrops.gameObject.SetActive(false);
		possibledrops.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Fills a tile from weapon id by matching its direct children by name; children with other
	/// names are left untouched.
	/// </summary>
	public void setItemIcon(GameObject obj, int id)
	{
		
		foreach(Transform a in obj.transform)
	 	{	
			 if (a.name == "itemName")
			 {
				 // The name is expected as weapon, space, bar, space, skin. For "Gun | Paint" the
				 // bar is at index 4, so the weapon part is Substring(0, 3) = "Gun" and the skin
				 // part is Substring(6, 11 - 4 - 2) = "Paint".
				 a.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(0, itemz.WeaponsDatabase[id].name.IndexOf("|")-1);
			 }
			 else if (a.name == "itemNameShadow")
			 {
				 a.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(0, itemz.WeaponsDatabase[id].name.IndexOf("|")-1);
			 }
			 else if (a.name == "itemSkin")
			 {
				 a.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(itemz.WeaponsDatabase[id].name.IndexOf("|")+2, itemz.WeaponsDatabase[id].name.Length - itemz.WeaponsDatabase[id].name.IndexOf("|")-2);
			 }
			 else if (a.name == "itemSkinShadow")
			 {
				 a.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(itemz.WeaponsDatabase[id].name.IndexOf("|")+2, itemz.WeaponsDatabase[id].name.Length - itemz.WeaponsDatabase[id].name.IndexOf("|")-2);
			 }
		     else if (a.name == "itemPic")
			 {
				 a.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
			 }
			 else if (a.name == "itemRarity")
			 {
				 // Only qualities 0 to 6 have a colour in RarityColors; any other quality keeps
				 // the sprite's current colour.
				 if (itemz.WeaponsDatabase[id].quality >= 0 && itemz.WeaponsDatabase[id].quality <= 6)
				 {
					 a.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[id].quality];
				 }
			 }
			 else if (a.name == "itemRarityTint")
			 {
			 }
		     else if (a.name == "itemPrice")
			 {
				 // The tile always shows price slot 0, which by the slot formula is the worn 4
				 // price without stattrak. A non-positive price leaves the text empty.
				 if (pricez.PricesDatabase[id].p_price[0] > 0)
				 {
				 	a.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[id].p_price[0].ToString("F");
				 }
				 else
				 {
					 a.GetComponent<TextMesh>().text = String.Empty;
				 }
			 }
		     else if (a.name == "itemPriceShadow")
			 {
				 if (pricez.PricesDatabase[id].p_price[0] > 0)
				 {
				    a.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[id].p_price[0].ToString("F");
				 }
				 else
				 {
					 a.GetComponent<TextMesh>().text = String.Empty;
				 }
			 }
	 	}	
	}
  
  
  
  
}
