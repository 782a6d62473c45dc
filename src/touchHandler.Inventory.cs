/*
 * Builds the inventory screen from the save and drives the upgrader's arrow lights.
 * refreshInventory adds up the value of every saved skin and then makes a sorted copy of the save,
 * filtered by FilterData. Slot 0 of FilterData is the StatTrak mode, slot 1 the weapon type and
 * slot 2 the quality plus one, with 0 meaning no filter in each slot. It then clamps currentPage,
 * shows twelve items per page and fills each child tile of InventoryTiles with name, skin,
 * picture, rarity colour, wear and price. UpgraderArrowFlash turns on the first few arrow glows,
 * or turns them all off.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;

public partial class touchHandler : MonoBehaviour
{
    private void refreshInventory() {
        // The total below is taken over the whole save, so filters never change the value shown.
        List<saveInfo> items = sScript.gameSave;
        float inventoryValue = 0;
        for (int i = 0; i < items.Count; i++) {
            // The price slot is (stattrak ? 5 : 0) + 4 - worn. Plain skins with worn 0..4 use
            // slots 4..0 and StatTrak skins use 9..5. For example, StatTrak with worn 1 gives 8.
            // Only positive prices add to the total.
            if (pricez.PricesDatabase[items[i].id].p_price[(items[i].stattrak ? 5 : 0) + 4 - items[i].worn] > 0) {
                inventoryValue += (float) pricez.PricesDatabase[items[i].id].p_price[(items[i].stattrak ? 5 : 0) + 4 - items[i].worn];
            }
        }
        // "F" prints the sum in fixed-point form, wrapped in a rich-text colour tag.
        InvValue.text = "<color=#FADB47>$" + inventoryValue.ToString("F") + "</color>";
        InvBalanceText.text = sScript.p_currentGem.ToString("N0");
        int itemCount = 0;
        // Each filter combination has its own branch. Every branch builds its list with ToList, so
        // it works on a new list and the RemoveAt calls below never touch sScript.gameSave.
        if (FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] == 0) {
            // Sorts by quality descending, and breaks ties by current price descending.
            items = Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList<saveInfo>();
            itemCount = items.Count<saveInfo>();
        } else if (FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] == 0) {
            // A mode of 1 keeps only StatTrak items and a mode of 2 keeps only plain ones.
            if (FilterData[0] == 1) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => o.stattrak).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            } else if (FilterData[0] == 2) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => !o.stattrak).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            }
        } else if (FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] == 0) {
            items = Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList<saveInfo>();
            itemCount = items.Count<saveInfo>();
            // Walks backwards so that each RemoveAt does not shift the entries still to be
            // checked.
            for (int i = itemCount - 1; i >= 0; i--) {
                if (itemz.WeaponsDatabase[items[i].id].type != FilterData[1]) {
                    items.RemoveAt(i);
                }
            }
            itemCount = items.Count<saveInfo>();
        } else if (FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] != 0) {
            // FilterData[2] is stored as quality plus one, because 0 means "no filter". For
            // example, 3 keeps quality 2.
            items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => o.quality == FilterData[2] - 1).ToList<saveInfo>();
            itemCount = items.Count<saveInfo>();
        } else if (FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] == 0) {
            if (FilterData[0] == 1) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => o.stattrak).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            } else if (FilterData[0] == 2) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => !o.stattrak).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            }
            // The type filter runs after the StatTrak filter, on the list that filter produced.
            for (int i = itemCount - 1; i >= 0; i--) {
                if (itemz.WeaponsDatabase[items[i].id].type != FilterData[1]) {
                    items.RemoveAt(i);
                }
            }
            itemCount = items.Count<saveInfo>();
        } else if (FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] != 0) {
            if (FilterData[0] == 1) {
                // StatTrak mode and quality are tested together in one Where, so no second pass is
                // needed.
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => (o.stattrak && (o.quality == (FilterData[2] - 1)))).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            } else if (FilterData[0] == 2) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => (!o.stattrak && (o.quality == (FilterData[2] - 1)))).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            }
        } else if (FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] != 0) {
            items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => o.quality == FilterData[2] - 1).ToList<saveInfo>();
            itemCount = items.Count<saveInfo>();
            for (int i = itemCount - 1; i >= 0; i--) {
                if (itemz.WeaponsDatabase[items[i].id].type != FilterData[1]) {
                    items.RemoveAt(i);
                }
            }
            itemCount = items.Count<saveInfo>();
        } else if (FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] != 0) {
            if (FilterData[0] == 1) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => (o.stattrak && (o.quality == (FilterData[2] - 1)))).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            } else if (FilterData[0] == 2) {
                items = Enumerable.Where<saveInfo>(Enumerable.ThenByDescending<saveInfo, double>(Enumerable.OrderByDescending<saveInfo, int>(sScript.gameSave, o => o.quality), o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]), o => (!o.stattrak && (o.quality == (FilterData[2] - 1)))).ToList<saveInfo>();
                itemCount = items.Count<saveInfo>();
            }
            for (int i = itemCount - 1; i >= 0; i--) {
                if (itemz.WeaponsDatabase[items[i].id].type != FilterData[1]) {
                    items.RemoveAt(i);
                }
            }
            itemCount = items.Count<saveInfo>();
        }

        // The empty-inventory message depends on the filtered count, not on the size of the save.
        if (itemCount == 0) {
            InventoryInfoText.SetActive(true);
        } else {
            InventoryInfoText.SetActive(false);
        }
        // Clears any tile selection, since the tiles are about to be refilled with other items.
        selectedItem = -1;
        int totalItems = items.Count;
        // Pages hold 12 items. For example, 25 items give 24 / 12 = 2, so there are three pages.
        // With 0 items, -1 / 12 truncates to 0, so a single empty page is still shown.
        int lastPage = (totalItems - 1) / 12;
        // Clamps the page, so a filter that shrinks the list never leaves the view past its end.
        if (currentPage > lastPage) {
            currentPage = lastPage;
        }
        if (currentPage < 0) {
            currentPage = 0;
        }
        // The left arrow is hidden on the first page and the right arrow on the last. With one
        // page, both are hidden.
        if (currentPage == 0) {
            FadeLeft.gameObject.SetActive(false);
        } else {
            FadeLeft.gameObject.SetActive(true);
        }
        if (currentPage == lastPage) {
            FadeRight.gameObject.SetActive(false);
        } else {
            FadeRight.gameObject.SetActive(true);
        }
        // Index of the first item on this page. Each child tile uses the next index in hierarchy
        // order.
        int itemIndex = currentPage * 12;
        int priceOffset = 0;
        PageText.GetComponent<TextMesh>().text = "Page " + (currentPage + 1) + "/" + (lastPage + 1);
        ItemsText.GetComponent<TextMesh>().text = totalItems + " items";
        foreach (Transform child in InventoryTiles.transform) {
            if (itemIndex < totalItems) {
                // The tile stays inactive while its children are rewritten and is turned on again
                // once it is filled.
                child.gameObject.SetActive(false);
                // The tile's name is set to the item's uniqueid, so the tile can be matched to its
                // save entry by name.
                child.gameObject.name = items[itemIndex].uniqueid.ToString();
                foreach (Transform child2 in child.transform) {
                    if (child2.name == "itemName") {
                        // Keeps the text before " | ". For "AK-47 | Redline", "|" is at index 6,
                        // so Substring(0, 5) gives "AK-47". A name without "|" makes IndexOf
                        // return -1 and the length negative.
                        child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[itemIndex].id].name.Substring(0, itemz.WeaponsDatabase[items[itemIndex].id].name.IndexOf("|") - 1);
                        if (items[itemIndex].stattrak) {
                            child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                        }
                    } else if (child2.name == "itemNameShadow") {
                        child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[itemIndex].id].name.Substring(0, itemz.WeaponsDatabase[items[itemIndex].id].name.IndexOf("|") - 1);
                        // priceOffset is set here and read by the itemPrice children. This child
                        // must therefore come before them in the tile, or the price uses the
                        // previous item's offset.
                        if (items[itemIndex].stattrak) {
                            child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            priceOffset = 5;
                        } else {
                            priceOffset = 0;
                        }
                    } else if (child2.name == "itemSkin") {
                        // Keeps the text after " | ", starting two characters past the bar.
                        child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[itemIndex].id].name.Substring((itemz.WeaponsDatabase[items[itemIndex].id].name.IndexOf("|") + 2), (itemz.WeaponsDatabase[items[itemIndex].id].name.Length - (itemz.WeaponsDatabase[items[itemIndex].id].name.IndexOf("|") + 2)));
                    } else if (child2.name == "itemSkinShadow") {
                        child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[itemIndex].id].name.Substring((itemz.WeaponsDatabase[items[itemIndex].id].name.IndexOf("|") + 2), (itemz.WeaponsDatabase[items[itemIndex].id].name.Length - (itemz.WeaponsDatabase[items[itemIndex].id].name.IndexOf("|") + 2)));
                    } else if (child2.name == "itemPic") {
                        // The sprite key comes from the weapon entry and must exist in
                        // dictSprites.
                        Sprite sprite = dictSprites[itemz.WeaponsDatabase[items[itemIndex].id].sprite];
                        child2.GetComponent<SpriteRenderer>().sprite = sprite;
                    } else if (child2.name == "itemRarity") {
                        // Qualities outside 0..6 keep the rarity sprite's current colour.
                        if (itemz.WeaponsDatabase[items[itemIndex].id].quality >= 0 && itemz.WeaponsDatabase[items[itemIndex].id].quality <= 6) {
                            child2.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[items[itemIndex].id].quality];
                        }
                    } else if (child2.name == "itemQuality") {
                        // Only worn values 0..4 have a label. Any other value leaves the text from
                        // the tile's last item.
                        if (items[itemIndex].worn == 0) {
                            child2.GetComponent<TextMesh>().text = "Factory New";
                        }
                        if (items[itemIndex].worn == 1) {
                            child2.GetComponent<TextMesh>().text = "Minimal Wear";
                        }
                        if (items[itemIndex].worn == 2) {
                            child2.GetComponent<TextMesh>().text = "Field-Tested";
                        }
                        if (items[itemIndex].worn == 3) {
                            child2.GetComponent<TextMesh>().text = "Well-Worn";
                        }
                        if (items[itemIndex].worn == 4) {
                            child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                        }
                    } else if (child2.name == "itemPrice") {
                        // Same slot formula as the total, using priceOffset instead of the
                        // StatTrak flag. Non-positive prices leave the text blank.
                        if (pricez.PricesDatabase[items[itemIndex].id].p_price[priceOffset + 4 - items[itemIndex].worn] > 0) {
                            child2.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[items[itemIndex].id].p_price[(priceOffset + 4) - items[itemIndex].worn].ToString("F");
                        } else {
                            child2.GetComponent<TextMesh>().text = string.Empty;
                        }
                    } else if (child2.name == "itemPriceShadow") {
                        if (pricez.PricesDatabase[items[itemIndex].id].p_price[priceOffset + 4 - items[itemIndex].worn] > 0) {
                            child2.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[items[itemIndex].id].p_price[(priceOffset + 4) - items[itemIndex].worn].ToString("F");
                        } else {
                            child2.GetComponent<TextMesh>().text = string.Empty;
                        }
                    }
                }
                child.gameObject.SetActive(true);
            } else {
                // Tiles past the last item on this page are hidden.
                child.gameObject.SetActive(false);
            }
            // Increments for every tile, whether it is shown or hidden, so tile order maps
            // directly to list order.
            itemIndex++;
        }
    }

    /// <summary>
    /// A mode of 0 turns every arrow off. Modes 1..4 turn on arrows 0..mode-1 and leave the others
    /// unchanged. Any other value does nothing.
    /// </summary>
    private void UpgraderArrowFlash(int mode) {
        if (mode < 0 || mode > 4) {
            return;
        }
        if (mode == 0) {
            for (int i = 0; i < UpgrArrowGlow.Count<GameObject>(); i++) {
                UpgrArrowGlow[i].SetActive(false);
            }
        } else {
            // UpgrArrowGlow must hold at least mode entries, or this indexing throws.
            for (int i = 0; i < mode; i++) {
                UpgrArrowGlow[i].SetActive(true);
            }
        }
    }   
}
