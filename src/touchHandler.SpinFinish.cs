/*
 * Finishes a case-opening spin by reading the item under a fixed point with a 2D raycast and
 * turning its numeric GameObject name into a weapon id. Some ids stand for containers, and these
 * are swapped for a random weapon drawn from a collection or from a name-filtered pool. The method
 * then rolls a wear grade, fills the win screen's name, wear and price text, saves the skin
 * through AddSkin, and updates sScript's counters and XP. Finally it styles the seals, header and
 * footer by quality and plays a short DOTween scale-and-rotate intro from a quality-dependent
 * starting pose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;

public partial class touchHandler : MonoBehaviour
{

    /// <summary>
    /// Works only through shared fields, and the order matters: the id and StatTrak flag must be
    /// final before the sprite, text, price, save record and styling read them.
    /// </summary>
    void spinFinish()
    {

        // Re-enables every collider in spincolliders before the item is read.
        for (int x = 0; x < spincolliders.Length; x++)
        {
            spincolliders[x].enabled = true;
        }

        bool isST = false;
        int priceOffset = 0;

        // Both Vector3 arguments convert to Vector2 and lose their z, so the ray starts at (0.023,
        // 3) with direction (0.023, 3). If nothing is hit, hit.transform is null and the next line
        // throws a NullReferenceException.
        RaycastHit2D hit = Physics2D.Raycast(new Vector3(0.023f, 3, -10), new Vector3(0.023f, 3, 1));

        // The hit object's name must be an integer string, or int.Parse throws FormatException.
        // The resulting id is used directly as the index into WeaponsDatabase and PricesDatabase
        // below.
        int itemzID = int.Parse(hit.transform.gameObject.name);
        foreach (Transform child in hit.transform)
        {
            // StatTrak is detected only from the label text: a child named itemName whose TextMesh
            // contains the substring "StatTrak".
            if (child.name == "itemName" && child.GetComponent<TextMesh>().text.IndexOf("StatTrak") != -1)
            {
                isST = true;
            }
        }

        // Each container branch filters WeaponsDatabase, picks an index with integer Random.Range
        // (max exclusive, so every match is equally likely), and replaces itemzID with the pick's
        // id. If a filter matches nothing, Range(0, 0) returns 0 and indexing the empty list
        // throws.
        if (itemzID == 455)
        {
            List<Weapon> itemzList = new List<Weapon>();
            // Only the collection field decides membership, so every quality grade in the
            // collection has the same chance.
            IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 41);
            itemzList = selectedWeapons.ToList();
            int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
            itemzID = itemzList[randomIndex].id;
        } else if (itemzID == 456)
        {
            List<Weapon> itemzList = new List<Weapon>();
            IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 42);
            itemzList = selectedWeapons.ToList();
            int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
            itemzID = itemzList[randomIndex].id;
        }
		else if(itemzID == 457)
		{
			List<Weapon> itemzList = new List<Weapon>();
			IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 43);
			itemzList = selectedWeapons.ToList();
			int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
			itemzID = itemzList[randomIndex].id;
		}
		else if (itemzID == 458)
		{
			List<Weapon> itemzList = new List<Weapon>();
			IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 44);
			itemzList = selectedWeapons.ToList();
			int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
			itemzID = itemzList[randomIndex].id;
		}
		else if (itemzID == 490)
		{
			List<Weapon> itemzList = new List<Weapon>();
			IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 50);
			itemzList = selectedWeapons.ToList();
			int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
			itemzID = itemzList[randomIndex].id;
		}
		else if (itemzID == 572)
		{
			List<Weapon> itemzList = new List<Weapon>();
			IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 63);
			itemzList = selectedWeapons.ToList();
			int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
			itemzID = itemzList[randomIndex].id;
		}
		else if (itemzID == 592)
		{
			List<Weapon> itemzList = new List<Weapon>();
			// The pool is every quality-6 weapon whose name contains one of six finish names.
			// string.Contains is ordinal and case-sensitive, so the spelling must match exactly.
			IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.quality == 6 && (weapons.name.Contains("Damascus Steel") ||
                                                                                                                 weapons.name.Contains("Doppler") || weapons.name.Contains("Marble Fade") || weapons.name.Contains("Tiger Tooth")|| 
                                                                                                                 weapons.name.Contains("Rust Coat") || weapons.name.Contains("Ultraviolet")));
			itemzList = selectedWeapons.ToList();
			int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
			itemzID = itemzList[randomIndex].id;
		}
		else if (itemzID == 642)
		{
			List<Weapon> itemzList = new List<Weapon>();
			// Uses the same pattern as the branch above, with a different set of six finish names.
			IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.quality == 6 && (weapons.name.Contains("Lore") ||
                                                                                                                weapons.name.Contains("Black Laminate") || weapons.name.Contains("Gamma Doppler") || weapons.name.Contains("Autotronic") ||
                                                                                                                weapons.name.Contains("Bright Water") || weapons.name.Contains("Freehand")));
			itemzList = selectedWeapons.ToList();
			int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
			itemzID = itemzList[randomIndex].id;
		}
        else if (itemzID == 740)
        {
            List<Weapon> itemzList = new List<Weapon>();
            IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 71);
            itemzList = selectedWeapons.ToList();
            int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
            itemzID = itemzList[randomIndex].id;
            // These two containers force a non-StatTrak result even when the label said StatTrak,
            // so the price group, saved record and XP all treat the item as plain.
            isST = false;
        }
        else if (itemzID == 790)
        {
            List<Weapon> itemzList = new List<Weapon>();
            IEnumerable<Weapon> selectedWeapons = itemz.WeaponsDatabase.Where(weapons => weapons.collection == 73);
            itemzList = selectedWeapons.ToList();
            int randomIndex = UnityEngine.Random.Range(0, itemzList.Count);
            itemzID = itemzList[randomIndex].id;
            isST = false;
        }

		// The screen and both seals are shown here, and the quality styling below sets the pose
		// that the closing tweens start from.
		winScreen.SetActive (true);
        smallSeal.SetActive(true);
        bigSeal.SetActive(true);
        // The sprite comes from dictSprites, keyed by the resolved weapon's sprite field.
        winPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase [itemzID].sprite];

        // Integer Random.Range excludes the max, so worn is 0 through 4, each equally likely. The
        // same value drives the wear label, the price index and the saved record.
        int worn = UnityEngine.Random.Range(0,5);

        if (isST == false)
        {
            winFooter.GetComponent<TextMesh>().text = itemz.WeaponsDatabase [itemzID].name;
            winFooterShadow.GetComponent<TextMesh>().text = itemz.WeaponsDatabase [itemzID].name;
            priceOffset = 0;
        }
        else
        {
            // The StatTrak™ prefix is shown on both the footer and its shadow so the two text
            // meshes stay identical.
            string sttext = "StatTrak™ " + itemz.WeaponsDatabase [itemzID].name;
            winFooter.GetComponent<TextMesh>().text = sttext;
            winFooterShadow.GetComponent<TextMesh>().text = sttext;
            // Moves the price lookup into the second group of five entries.
            priceOffset = 5;
        }

        // Wear 0 to 4 maps in order from Factory New to Battle-Scarred. Each label is written to
        // both the text and its shadow.
        if (worn == 0)
        {
            winWorn.GetComponent<TextMesh>().text = "Factory New";
            winWornShadow.GetComponent<TextMesh>().text = "Factory New";
        } else if (worn == 1)
        {
            winWorn.GetComponent<TextMesh>().text = "Minimal Wear";
            winWornShadow.GetComponent<TextMesh>().text = "Minimal Wear";
        } else if (worn == 2)
        {
            winWorn.GetComponent<TextMesh>().text = "Field-Tested";
            winWornShadow.GetComponent<TextMesh>().text = "Field-Tested";
        } else if (worn == 3)
        {
            winWorn.GetComponent<TextMesh>().text = "Well-Worn";
            winWornShadow.GetComponent<TextMesh>().text = "Well-Worn";
        } else if (worn == 4)
        {
            winWorn.GetComponent<TextMesh>().text = "Battle-Scarred";
            winWornShadow.GetComponent<TextMesh>().text = "Battle-Scarred";
        }

        // The price index packs StatTrak and wear into one slot: priceOffset adds 0 or 5, then 4
        // - worn places Factory New last in each group of five. For example, a StatTrak
        // Field-Tested item reads 5 + 4 - 2 = 7, and a plain Battle-Scarred one reads 0 + 4 - 4 =
        // 0. The valid range is therefore 0 to 9.
        if (pricez.PricesDatabase[itemzID].p_price[priceOffset + 4 - worn] > 0)
        {
            // Appends the price with "F" fixed-point formatting, which uses the current culture's
            // default number of decimals, for example $12.50 where that default is two.
            winWorn.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[itemzID].p_price[priceOffset + 4 - worn].ToString("F");
            winWornShadow.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[itemzID].p_price[priceOffset + 4 - worn].ToString("F");
        } else
        {
            // A price of zero or below counts as missing and shows n/a.
            winWorn.GetComponent<TextMesh>().text += " - n/a";
            winWornShadow.GetComponent<TextMesh>().text += " - n/a";
        }

        // The saved record holds openedCases, the resolved weapon id (not the container id), its
        // quality, the wear roll and the final StatTrak flag.
        AddSkin(new saveInfo(sScript.openedCases, itemz.WeaponsDatabase[itemzID].id, itemz.WeaponsDatabase[itemzID].quality, worn, isST));
        sScript.s_totalSkins++;

        // XP by quality starts at 5 for quality 0 and rises by one to 9 at quality 4, then gives
        // 10 for both 5 and 6. Each grade also increments its own counter. A quality outside 0 to
        // 6 earns no grade XP or counter but still counts in s_totalSkins.
        if (itemz.WeaponsDatabase[itemzID].quality == 0)
        {
            AddXP(5);
            sScript.s_totalWhite++;
        }
        else if (itemz.WeaponsDatabase[itemzID].quality == 1)
        {
            AddXP(6);
            sScript.s_totalLightb++;
        }
        else if (itemz.WeaponsDatabase[itemzID].quality == 2) {
			AddXP (7);
			sScript.s_totalBlue++;
		} else if (itemz.WeaponsDatabase[itemzID].quality == 3) {
			AddXP (8);
			sScript.s_totalViolet++;
		} else if (itemz.WeaponsDatabase[itemzID].quality == 4) {
			AddXP (9);
			sScript.s_totalPink++;
		} else if (itemz.WeaponsDatabase[itemzID].quality == 5) {
			AddXP (10);
			sScript.s_totalRed++;
		} else if (itemz.WeaponsDatabase[itemzID].quality == 6) {
			AddXP (10);
			sScript.s_totalRare++;
		}
        
        if (isST)
        {
            // The StatTrak bonus is added on top of the grade XP, so a StatTrak quality-3 item
            // earns 8 + 3 = 11.
            AddXP(3);
            sScript.s_totalStattrak++;
        }
		/*
		 *   0 - white
		 *   1 - light blue
		 *   2 - blue
		 *   3 - violet
		 *   4 - pink
		 *   5 - red
		 *   6 - other
		 */

		/*HEX
		 *   68, 68, 68 - white
		 *   80, 106, 132 - light blue
		 *   25, 59, 182 - blue
		 *   123, 53, 201 - violet
		 *   177, 55, 89 - pink
		 *   193, 38, 38 - red
		 *   flashy - other
		 */

		int qual = itemz.WeaponsDatabase[itemzID].quality;

		// These starting-scale factors fall by about 1/14 per quality grade, from 0.928 down to
		// 0.5. Each branch multiplies the rest size and a -45° tilt by its factor. Quality 0
		// starts the small seal at 0.8 × 0.928 ≈ 0.742 tilted about -41.8°, while quality 6 starts
		// it at 0.4 tilted -22.5°.
		float[] smallScales = {(0.928f), (0.857f), (0.785f), (0.714f), (0.642f), (0.571f), (0.5f)};

		// Quality picks the sound, sparkles and colours. Qualities 0 and 1 share unbox1, sparkles
		// appear only from quality 3, and the brag sound plays from quality 4. The big seal always
		// uses the small seal's RGB at alpha 110.
		if (qual == 0)
		{
			unbox1.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(false);
			// For qualities 0 and 1, the header and footer use the same colour as the seals.
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 110);
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[0], 0.8f*smallScales[0], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[0], 1f*smallScales[0], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[0], 0.04f*smallScales[0], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[0]);
		}
		else if (qual == 1)
		{
			unbox1.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(false);
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 110);
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[1], 0.8f*smallScales[1], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[1], 1f*smallScales[1], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[1], 0.04f*smallScales[1], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[1]);
		}
		else if (qual == 2)
		{
			unbox2.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(false);
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(25, 59, 182, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(25, 59, 182, 110);
			// For qualities 2 to 5, the header and footer get their own tint, which differs from
			// the seal colour.
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(80, 100, 150, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(80, 100, 150, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[2], 0.8f*smallScales[2], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[2], 1f*smallScales[2], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[2], 0.04f*smallScales[2], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[2]);
		}
		else if (qual == 3)
		{
			unbox3.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(123, 53, 201, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(123, 53, 201, 110);
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(150, 120, 150, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(150, 120, 150, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[3], 0.8f*smallScales[3], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[3], 1f*smallScales[3], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[3], 0.04f*smallScales[3], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[3]);
		}
		else if (qual == 4)
		{
			// PlayBragSound is called before the grade's unbox sound.
			PlayBragSound ();

			unbox4.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(177, 55, 89, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(177, 55, 89, 110);
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(150, 100, 100, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(150, 100, 100, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[4], 0.8f*smallScales[4], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[4], 1f*smallScales[4], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[4], 0.04f*smallScales[4], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[4]);
		}
		else if (qual == 5)
		{
			PlayBragSound ();

			unbox5.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(193, 38, 38, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(193, 38, 38, 110);
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(197, 61, 61, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(197, 61, 61, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[5], 0.8f*smallScales[5], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[5], 1f*smallScales[5], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[5], 0.04f*smallScales[5], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[5]);
		}
		else if (qual == 6)
		{
			PlayBragSound ();

			unbox6.GetComponent<AudioSource>().Play ();
            pSparkles.SetActive(true);
			// Quality-6 seals are pure yellow, while the header and footer reuse the quality-0
			// grey.
			smallSeal.GetComponent<SpriteRenderer> ().color = new Color32(255, 255, 0, 255);
			bigSeal.GetComponent<SpriteRenderer> ().color = new Color32(255, 255, 0, 110);
			winScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
			winScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);

			smallSeal.transform.localScale = new Vector3(0.8f*smallScales[6], 0.8f*smallScales[6], 1);
			bigSeal.transform.localScale = new Vector3(1f*smallScales[6], 1f*smallScales[6], 1);
			winPic.transform.localScale = new Vector3(0.04f*smallScales[6], 0.04f*smallScales[6], 1);
			winPic.transform.rotation = Quaternion.Euler(0f,0f,-45*smallScales[6]);
		}
		// The tweens run for every quality and always end at the rest values (0.8, 1 and 0.04). If
		// no branch matched, they animate from whatever pose the objects already had. The
		// 0.75-second OutBack ease overshoots slightly before settling.
		smallSeal.transform.DOScale (new Vector3 (0.8f, 0.8f, 1f), 0.75f).SetEase (Ease.OutBack);
		bigSeal.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.75f).SetEase (Ease.OutBack);
		winPic.transform.DOScale (new Vector3 (0.04f, 0.04f, 1f), 0.75f).SetEase (Ease.OutBack);
		// RotateMode.Fast turns winPic back upright along the shortest path from its starting
		// tilt.
		winPic.transform.DOLocalRotate (new Vector3 (0f, 0f, 0f), 0.75f, RotateMode.Fast).SetEase (Ease.OutBack);
		
	}
}
