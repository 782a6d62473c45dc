/*
 * Runs the upgrader: a chosen inventory skin (u_selectedItem) is staked for a target skin
 * (upgrWinSkin), and a random roll against their price ratio decides the outcome.
 * upgraderInventory builds the sorted, paged list the player picks from, UpgraderSetSkin fills the
 * left panel for a picked skin and records its price, and upgraderStart performs the roll.
 * upgraderStart sets u_UpgraderRunning, which makes UpgraderSetSkin ignore calls, and its
 * animation callback clears both selections when it finishes. Every price lookup uses the index
 * (stattrak ? 5 : 0) + 4 - worn into p_price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;


// --------------------------------------------------------------------------
//
// UPGRADE METHODS
//
// --------------------------------------------------------------------------

public partial class touchHandler : MonoBehaviour
{
    #region UPGRADER

    void upgraderStart()
    {
        // Nothing changes unless both the staked item and the target are set.
        if (u_selectedItem == null || upgrWinSkin == null) return;
        // The roll is drawn before any UI change. Next(0, 10) excludes 10, so randCol is 0 to 9,
        // and u_ParticleColors needs at least ten rows of three channels.
        double chance = u_Ticket.NextDouble();
        var randCol = u_Ticket.Next(0, 10);
        // main is a module struct, but its setters write through to the particle system, so
        // changing the local copy recolours the particles.
        var psmain = u_Particles.main;
        psmain.startColor = new Color(u_ParticleColors[randCol, 0], u_ParticleColors[randCol, 1], u_ParticleColors[randCol, 2]);
        UpgrResultCircle[0].color = new Color(u_ParticleColors[randCol, 0], u_ParticleColors[randCol, 1], u_ParticleColors[randCol, 2], 0.313f);

         // Lock Upgrade Button 
         u_UpgraderRunning = true;
        // While u_UpgraderRunning is true, UpgraderSetSkin returns at once, so the staked item
        // cannot be swapped mid-roll.
        DisableMenu(true);
        UpgrBackGray.SetActive(true);
        UpgrUpgradeGray.SetActive(true);

        // Stops any running refresh countdown so it cannot fire during the roll.
        u_RefreshTimer.Kill();
        UpgrRefreshIcon.SetActive(true);
        UpgrRefreshTimer.gameObject.SetActive(false);
        UpgrUpgradeButton.SetActive(false);
        UpgrConfirmButton.SetActive(true);
        UpgrConfirmGray.SetActive(true);
        // Greying the button alone would not block taps, so its collider is turned off as well.
        UpgrRefreshButton.color = new Color32(81, 81, 81, 255);
        UpgrRefreshButton.GetComponent<BoxCollider2D>().enabled = false;

        // Seq. For Arrows
        int[] seq = new int[12] { 4, 0, 4, 0, 4, 0, 4, 0, 1, 2, 3, 4 };

        // v is only a dummy value to drive the tween. The real work is in OnStepComplete, which
        // runs once for each of the 12 loops and passes seq[i] to UpgraderArrowFlash, so i goes 0
        // to 11, matching the 12 entries of seq.
        int v = 0;
        int i = 0;
        // Kills the previous arrow tween first, so an earlier roll's loop cannot keep advancing
        // its own counter and flashing arrows.
        u_ArrowGlowTween.Kill();
        u_ArrowGlowTween = DOTween.To(() => v, x => v = x, (v + 1), 0.4f).SetDelay(0.25f).SetLoops(12).OnStepComplete(() => {
            UpgraderArrowFlash(seq[i]);
            i++;
        });

        // The icon starts fully transparent and enlarged, and the sequence below fades it in and
        // shrinks it.
        UpgrWeaponIcon.color = new Color32(255, 255, 255, 0);
        UpgrWeaponIcon.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        UpgrWeaponIcon.transform.localPosition = new Vector3(0f, -2.08f, 0f);
        UpgrWeaponIcon.sprite = dictSprites[itemz.WeaponsDatabase[u_selectedItem.id].sprite];
        UpgrWeaponIcon.gameObject.SetActive(true);

        // Each circle starts at zero scale so the sequence can grow it from nothing.
        for (var x = 0; x < UpgrResultCircle.Count(); x++)
        {
            UpgrResultCircle[x].transform.localScale = new Vector3(0f, 0f);
            UpgrResultCircle[x].gameObject.SetActive(true);
        }

        // Wins when chance <= own price / target price * 1.02. For example, staking a $10 item for
        // a $40 one gives 10 / 40 * 1.02 = 0.255, so about a 25.5% chance. If the staked item is
        // worth more than the target, the threshold exceeds 1 and, since chance is below 1, the
        // roll always wins.
        if (u_selectedItem != null && upgrWinSkin != null)
        {
            // Calc. Chance & For Win or Loss
            if (chance <= (pricez.PricesDatabase[u_selectedItem.id].p_price[(u_selectedItem.stattrak ? 5 : 0) + 4 - u_selectedItem.worn] / pricez.PricesDatabase[upgrWinSkin.id].p_price[(upgrWinSkin.stattrak ? 5 : 0) + 4 - upgrWinSkin.worn] * 1.02))
            {
                // The inventory changes right away, before any animation plays, so the result is
                // decided at this point and the animation only shows it.
                sScript.gameSave.Remove(u_selectedItem);
                AddSkin(upgrWinSkin);
                u_Particles.gameObject.SetActive(true);

                // The fade is appended first, and the other tweens are inserted at fixed positions
                // alongside it. The long shrink inserted at 1s carries the callback, and the final
                // Append adds an elastic grow back to 0.6 after everything else has finished.
                var sequence = DOTween.Sequence();

                sequence.Append(UpgrWeaponIcon.DOFade(1f, 1f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrResultCircle[0].DOFade(0.784f, 3f).SetDelay(2.5f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrResultCircle[0].transform.DOScale(1.4f, 3f).SetDelay(2.5f).SetEase(Ease.OutCubic));
                sequence.Insert(0f, UpgrResultCircle[1].transform.DOScale(1.5f, 1f).SetDelay(0.4f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrResultCircle[2].transform.DOScale(1.6f, 1f).SetDelay(0.1f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrWeaponIcon.transform.DOScale(0.6f, 1f).SetEase(Ease.InOutCubic));
                sequence.Insert(1f, UpgrWeaponIcon.transform.DOScale(0.4f, 4.4f).SetDelay(0.3f).SetEase(Ease.InOutCubic).OnComplete(() =>
                {
                    // The reward depends on u_SelectedMultiplier. Values 0 to 3 give 4, 6, 8 or 10
                    // XP on a win. Any other value gives no XP and no sound, but the resets below
                    // still run.
                    if (u_SelectedMultiplier == 0)
                    {
                        unbox3.GetComponent<AudioSource>().Play();
                        AddXP(4);
                    }
                    else if (u_SelectedMultiplier == 1)
                    {
                        unbox4.GetComponent<AudioSource>().Play();
                        AddXP(6);
                    }
                    else if (u_SelectedMultiplier == 2)
                    {
                        unbox5.GetComponent<AudioSource>().Play();
                        PlayBragSound();
                        AddXP(8);
                    }
                    else if (u_SelectedMultiplier == 3)
                    {
                        unbox6.GetComponent<AudioSource>().Play();
                        PlayBragSound();
                        AddXP(10);
                    }
                    // The icon is switched to the won skin at its smallest scale, so the elastic
                    // grow reveals it.
                    UpgrWeaponIcon.sprite = dictSprites[itemz.WeaponsDatabase[upgrWinSkin.id].sprite];
                    UpgrConfirmGray.SetActive(false);
                    // Both selections are cleared only here, at the end of the animation, so a new
                    // roll needs a fresh pick of both items.
                    u_selectedItem = null;
                    upgrWinSkin = null;
                }));

                sequence.Append(UpgrWeaponIcon.transform.DOScale(0.6f, 1.2f).SetEase(Ease.OutElastic));
                sequence.Play();
            }
            else
            {
                // On a loss the staked item is removed and the save is written at once, with
                // nothing added in its place.
                sScript.gameSave.Remove(u_selectedItem);
                sScript.Save();
                u_Particles.gameObject.SetActive(true);

                var sequence = DOTween.Sequence();

                sequence.Append(UpgrWeaponIcon.DOFade(1f, 1f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrResultCircle[0].DOFade(0.784f, 3f).SetDelay(2.5f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrResultCircle[0].transform.DOScale(1.4f, 3f).SetDelay(2.5f).SetEase(Ease.OutCubic));
                sequence.Insert(0f, UpgrResultCircle[1].transform.DOScale(1.5f, 1f).SetDelay(0.4f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrResultCircle[2].transform.DOScale(1.6f, 1f).SetDelay(0.1f).SetEase(Ease.InOutCubic));
                sequence.Insert(0f, UpgrWeaponIcon.transform.DOScale(0.6f, 1f).SetEase(Ease.InOutCubic));
                sequence.Insert(1f, UpgrWeaponIcon.transform.DOScale(0.4f, 4.4f).SetDelay(0.3f).SetEase(Ease.InOutCubic).OnComplete(() =>
                {
                    // Losses give half the XP of wins, 2 to 5 by multiplier, and no XP for other
                    // values.
                    if (u_SelectedMultiplier == 0)
                    {
                        AddXP(2);
                    }
                    else if (u_SelectedMultiplier == 1)
                    {
                        AddXP(3);
                    }
                    else if (u_SelectedMultiplier == 2)
                    {
                        AddXP(4);
                    }
                    else if (u_SelectedMultiplier == 3)
                    {
                        AddXP(5);
                    }
                    lose.GetComponent<AudioSource>().Play();
                    // dictSprites must contain the key "coalIcon", otherwise the lookup throws at
                    // the end of the animation.
                    UpgrWeaponIcon.sprite = dictSprites["coalIcon"];
                    UpgrConfirmGray.SetActive(false);
                    u_selectedItem = null;
                    upgrWinSkin = null;
                }));

                sequence.Append(UpgrWeaponIcon.transform.DOScale(0.6f, 1.2f).SetEase(Ease.OutElastic));
                sequence.Play();
            }
        }
    }

    void upgraderInventory()
    {
        // ToList builds a new list that replaces upgrList, so this Clear only empties the old list
        // object.
        upgrList.Clear();
        // Highest quality comes first, and within a quality the item worth most at its own wear
        // and StatTrak state comes first.
        upgrList = sScript.gameSave
            .OrderByDescending(o => o.quality)
            .ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn])
            .ToList();
        u_selectedItem = null;
        UpgrSelectConfirmGray.SetActive(true);

        int itemCount = upgrList.Count;
        // Fifteen items fit on a page. 15 items give maxPageIndex 0 and 16 give 1. With no items,
        // C# integer division truncates (-1) / 15 to 0, so page 0 is used and both fades are
        // hidden.
        int maxPageIndex = (itemCount - 1) / 15;

        if (u_currentPage > maxPageIndex)
        {
            u_currentPage = maxPageIndex;
        }
        if (u_currentPage < 0)
        {
            u_currentPage = 0;
        }
        if (u_currentPage == 0)
        {
            UpgrFadeLeft.gameObject.SetActive(false);
        }
        else
        {
            UpgrFadeLeft.gameObject.SetActive(true);
        }
        if (u_currentPage == maxPageIndex)
        {
            UpgrFadeRight.gameObject.SetActive(false);
        }
        else
        {
            UpgrFadeRight.gameObject.SetActive(true);
        }

        // i starts at the page's first list index. Tiles are filled in child order, one index
        // each, and any tile past the end of the list is hidden.
        int i = u_currentPage * 15;
        int offset = 0;

        foreach (Transform tile in UpgrInventoryTiles.transform)
        {
            if (i < itemCount)
            {
                // The tile stays hidden while its children are rewritten and is shown again at the
                // end.
                tile.gameObject.SetActive(false);
                // The tile's name records which upgrList index it is showing.
                tile.gameObject.name = i.ToString();
                foreach (Transform tileChild in tile.transform)
                {
                    if (tileChild.name == "itemHighlight") tileChild.gameObject.SetActive(false);
                    if (tileChild.name == "itemName")
                    {
                        // Names are split at "|": IndexOf("|") - 1 drops the space before the bar,
                        // and + 2 skips the bar and the space after it. For "AK-47 | Redline" the
                        // bar is at 6, giving "AK-47" and Substring(8, 15 - 6 - 2) = "Redline". A
                        // name without "|" makes IndexOf return -1, and Substring then throws.
                        tileChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrList[i].id].name.Substring(0, itemz.WeaponsDatabase[upgrList[i].id].name.IndexOf("|") - 1);
                        if (upgrList[i].stattrak)
                        {
                            tileChild.GetComponent<TextMesh>().text = "StatTrak™ " + tileChild.GetComponent<TextMesh>().text;
                        }
                    }
                    else if (tileChild.name == "itemNameShadow")
                    {
                        tileChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrList[i].id].name.Substring(0, itemz.WeaponsDatabase[upgrList[i].id].name.IndexOf("|") - 1);
                        // offset is only set in this branch, so the price children must come after
                        // itemNameShadow in the tile's child order to pick up this item's StatTrak
                        // state.
                        if (upgrList[i].stattrak)
                        {
                            tileChild.GetComponent<TextMesh>().text = "StatTrak™ " + tileChild.GetComponent<TextMesh>().text;
                            offset = 5;
                        }
                        else
                        {
                            offset = 0;
                        }
                    }
                    else if (tileChild.name == "itemSkin")
                    {
                        tileChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrList[i].id].name.Substring(itemz.WeaponsDatabase[upgrList[i].id].name.IndexOf("|") + 2, (itemz.WeaponsDatabase[upgrList[i].id].name.Length) - itemz.WeaponsDatabase[upgrList[i].id].name.IndexOf("|") - 2);
                    }
                    else if (tileChild.name == "itemSkinShadow")
                    {
                        tileChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgrList[i].id].name.Substring(itemz.WeaponsDatabase[upgrList[i].id].name.IndexOf("|") + 2, (itemz.WeaponsDatabase[upgrList[i].id].name.Length) - itemz.WeaponsDatabase[upgrList[i].id].name.IndexOf("|") - 2);
                    }
                    else if (tileChild.name == "itemPic")
                    {
                        var sprite = dictSprites[itemz.WeaponsDatabase[upgrList[i].id].sprite];
                        tileChild.GetComponent<SpriteRenderer>().sprite = sprite;
                    }
                    else if (tileChild.name == "itemRarity")
                    {
                        // The range check keeps the index inside RarityColors. Any other quality
                        // keeps whatever colour the tile had before.
                        if (itemz.WeaponsDatabase[upgrList[i].id].quality >= 0 && itemz.WeaponsDatabase[upgrList[i].id].quality <= 6)
                        {
                            tileChild.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[upgrList[i].id].quality];
                        }
                    }
                    else if (tileChild.name == "itemQuality")
                    {
                        // A worn value outside 0 to 4 leaves the previous item's wear label on the
                        // tile.
                        if (upgrList[i].worn == 0)
                        {
                            tileChild.GetComponent<TextMesh>().text = "Factory New";
                        }
                        if (upgrList[i].worn == 1)
                        {
                            tileChild.GetComponent<TextMesh>().text = "Minimal Wear";
                        }
                        if (upgrList[i].worn == 2)
                        {
                            tileChild.GetComponent<TextMesh>().text = "Field-Tested";
                        }
                        if (upgrList[i].worn == 3)
                        {
                            tileChild.GetComponent<TextMesh>().text = "Well-Worn";
                        }
                        if (upgrList[i].worn == 4)
                        {
                            tileChild.GetComponent<TextMesh>().text = "Battle-Scarred";
                        }
                    }
                    else if (tileChild.name == "itemPrice")
                    {
                        // A price of zero or less shows as empty text instead of "$0.00".
                        if (pricez.PricesDatabase[upgrList[i].id].p_price[offset + 4 - upgrList[i].worn] > 0)
                        {
                            tileChild.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[upgrList[i].id].p_price[offset + 4 - upgrList[i].worn].ToString("F");
                        }
                        else
                        {
                            tileChild.GetComponent<TextMesh>().text = string.Empty;
                        }
                    }
                    else if (tileChild.name == "itemPriceShadow")
                    {
                        if (pricez.PricesDatabase[upgrList[i].id].p_price[offset + 4 - upgrList[i].worn] > 0)
                        {
                            tileChild.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[upgrList[i].id].p_price[offset + 4 - upgrList[i].worn].ToString("F");
                        }
                        else
                        {
                            tileChild.GetComponent<TextMesh>().text = string.Empty;
                        }
                    }
                }
                tile.gameObject.SetActive(true);
            }
            else
            {
                tile.gameObject.SetActive(false);
            }
            i++;
        }

    }

    void UpgraderSetSkin(saveInfo skin)
    {
        // Ignored while a roll is running. A null skin hides the panel and leaves
        // u_SelectedSkinPrice as it was.
        if (u_UpgraderRunning) return;
        if (skin == null)
        {
            UpgrLeftItemIcon.SetActive(false);
            return;
        }
        // Here offset is set in the itemName branch, so itemName must come before the price
        // children.
        int offset = 0;
        foreach (Transform child in UpgrLeftItemIcon.transform)
        {
            if (child.name == "itemName")
            {
                child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[skin.id].name.Substring(0, itemz.WeaponsDatabase[skin.id].name.IndexOf("|") - 1);
                if (skin.stattrak)
                {
                    child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
                    offset = 5;
                }
                else
                {
                    offset = 0;
                }
            }
            else if (child.name == "itemNameShadow")
            {
                child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[skin.id].name.Substring(0, itemz.WeaponsDatabase[skin.id].name.IndexOf("|") - 1);
            }
            else if (child.name == "itemSkin")
            {
                child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[skin.id].name.Substring(itemz.WeaponsDatabase[skin.id].name.IndexOf("|") + 2, (itemz.WeaponsDatabase[skin.id].name.Length) - itemz.WeaponsDatabase[skin.id].name.IndexOf("|") - 2);
            }
            else if (child.name == "itemSkinShadow")
            {
                child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[skin.id].name.Substring(itemz.WeaponsDatabase[skin.id].name.IndexOf("|") + 2, (itemz.WeaponsDatabase[skin.id].name.Length) - itemz.WeaponsDatabase[skin.id].name.IndexOf("|") - 2);
            }
            else if (child.name == "itemPic")
            {
                var sprite = dictSprites[itemz.WeaponsDatabase[skin.id].sprite];
                child.GetComponent<SpriteRenderer>().sprite = sprite;
            }
            else if (child.name == "itemRarity")
            {
                if (itemz.WeaponsDatabase[skin.id].quality >= 0 && itemz.WeaponsDatabase[skin.id].quality <= 6)
                {
                    child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[skin.id].quality];
                }
            }
            else if (child.name == "itemQuality")
            {
                if (skin.worn == 0)
                {
                    child.GetComponent<TextMesh>().text = "Factory New";
                }
                if (skin.worn == 1)
                {
                    child.GetComponent<TextMesh>().text = "Minimal Wear";
                }
                if (skin.worn == 2)
                {
                    child.GetComponent<TextMesh>().text = "Field-Tested";
                }
                if (skin.worn == 3)
                {
                    child.GetComponent<TextMesh>().text = "Well-Worn";
                }
                if (skin.worn == 4)
                {
                    child.GetComponent<TextMesh>().text = "Battle-Scarred";
                }
            }
            else if (child.name == "itemPrice")
            {
                if (pricez.PricesDatabase[skin.id].p_price[offset + 4 - skin.worn] > 0)
                {
                    child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[skin.id].p_price[offset + 4 - skin.worn].ToString("F");
                }
                else
                {
                    child.GetComponent<TextMesh>().text = string.Empty;
                }
            }
            else if (child.name == "itemPriceShadow")
            {
                if (pricez.PricesDatabase[skin.id].p_price[offset + 4 - skin.worn] > 0)
                {
                    child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[skin.id].p_price[offset + 4 - skin.worn].ToString("F");
                }
                else
                {
                    child.GetComponent<TextMesh>().text = string.Empty;
                }
            }
        }
        // u_SelectedSkinPrice is only updated when the price is positive. For an unpriced skin it
        // keeps the previously selected skin's value.
        if (pricez.PricesDatabase[skin.id].p_price[offset + 4 - skin.worn] > 0)
        {
            u_SelectedSkinPrice = pricez.PricesDatabase[skin.id].p_price[offset + 4 - skin.worn];
        }
        UpgrLeftItemIcon.gameObject.SetActive(true);
    }
    #endregion
}
