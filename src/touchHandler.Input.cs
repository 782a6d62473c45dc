/*
 * Reads all player input for the app's screens. It first polls the on-screen keyboard for the
 * nickname or the roulette bet, then drives the tick sounds and tile culling of the case strip,
 * roulette wheel and jackpot strip, and last turns a touch that has just begun into a 2D raycast.
 * The hit object's tag moves items between inventory and selection lists, after which one long
 * else-if chain on the object's name (and a few tags) runs the matching screen action. Contracts
 * and jackpot share contractSelectedItems and conSorted, the strips share snd, oldsnd and
 * nextCheck, and tile object names carry list positions, uniqueids or item ids that the handlers
 * parse back. Screens are switched by moving the camera to fixed world positions and toggling page
 * objects, and sScript is saved after sales, removals, contracts, purchases and nickname changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class touchHandler : MonoBehaviour
{
	/// <summary>
	/// inputz is called once per frame from Update
	/// </summary>
	void inputz()
    {
       


        // Keyboard polling runs first, then the spin sounds, then touch handling. The same
        // TouchScreenKeyboard field serves both the nickname and the bet entry. Opening one
        // replaces the other, and the two flags say which one is being read.
        if (keyboardOn)
        {
            // The typed text is copied before it is cut to 16 characters below. nicknametemp can
            // therefore be longer than 16 for one frame, which is why NamechangeConfirm cuts it
            // again.
            nicknametemp = nicknamekeyboard.text;
            if (nicknametemp.Length>0)
            {
                // The tip line mirrors what is being typed. When the field is empty, it shows the
                // hint instead.
                ChangeNicknameTip.text = nicknametemp;
            } else
            {
                // The same hint string is also written by the PlayerAvatar, ProfileButton and
                // NamechangeConfirm handlers, so a change to the wording has to be made in all
                // four places.
                ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
            }
            if (nicknametemp.Length > 16)
            {
                // Trims the keyboard's own text to 16 characters, so the on-screen field can't
                // grow past the limit.
                nicknamekeyboard.text = nicknamekeyboard.text.Remove(16, nicknamekeyboard.text.Length - 16);
            }
            // done ends the polling. The name is only stored when NamechangeConfirm is tapped.
            if (nicknamekeyboard.done)
            {
                // Only the polling stops here. nicknametemp keeps the last text copied, so a later
                // NamechangeConfirm tap can still store it.
                keyboardOn = false;
            }

        }

        // This block runs every frame while the bet keyboard is open, so the typed text is parsed,
        // corrected and written back each frame rather than once when typing ends.
        if (keyboardOnBet)
        {
            // parsedBet only takes the result of the test parse. currentBet itself is filled by
            // the second TryParse below.
            int parsedBet = 0;
            // An empty field becomes "0" so it parses as a zero bet instead of failing.
            if (nicknamekeyboard.text.Length <= 0)
            {
                nicknamekeyboard.text = "0";
            }
            // The first TryParse only tests the text. Text that is not a number, or is out of int
            // range such as "99999999999", fails, and the field is put back to the last valid bet.
            if (Int32.TryParse(nicknamekeyboard.text, out parsedBet))
            {
                // Parses the same text a second time, straight into currentBet. It succeeds here
                // because the first parse of that same text did.
                Int32.TryParse(nicknamekeyboard.text, out currentBet);
            } else
            {
                // Example: with currentBet 250 and the text "25x", the parse fails and the field
                // shows "250" again on this same frame.
                nicknamekeyboard.text = currentBet.ToString();
            }
            // RouletteRefresh2 runs on every frame of typing, whether the text parsed or was
            // reverted.
            RouletteRefresh2();
            // The field is rewritten from currentBet after RouletteRefresh2, so it shows whatever
            // value that call leaves in currentBet.
            nicknamekeyboard.text = currentBet.ToString();
            // On done only the flag is cleared. currentBet already holds the last value accepted
            // while typing, so nothing more is stored here.
            if (nicknamekeyboard.done)
            {
                keyboardOnBet = false;
            }

        }

        //case sounds
        if (spinning)
        {
            // Turns the strip's x position into a tile index so a tick plays once per tile passed.
            // The spacing 1.742469213 is one tile width and +0.830 shifts the boundary. Example: x
            // = -6.0 gives (int)(-5.17 / 1.742) = (int)(-2.97) = -2. The cast truncates toward
            // zero.
            snd = (int)((spinGameObjects[0].position.x + 0.830)/1.742469213);
            // Compares against the index of the previous frame. If the strip crosses two tile
            // boundaries within one frame, the sound still plays only once.
            if (snd != oldsnd)
            {
                oldsnd = snd;
                // cratescroll1 is the strip tick. The jackpot strip below uses the same sound.
                cratescroll1.Play();
            }
            // Tile visibility is refreshed every sixth frame, not every frame. The counter resets
            // after the sweep.
            nextCheck++;
            if (nextCheck > 5)
            {
                // Walks every tile of the strip, not only those near the window, so tiles
                // scrolling back into view are switched on again.
                for (int i = 0; i < spinGameObjects.Length; i++)
                {
                    // Only tiles with x between -3 and 4 stay active, roughly the visible window.
                    // Those outside are deactivated while the strip moves.
                    if (spinGameObjects[i].position.x > -3 && spinGameObjects[i].position.x < 4)
                    {
                        spinGameObjects[i].gameObject.SetActive(true);
                    } else
                    {
                        spinGameObjects[i].gameObject.SetActive(false);
                    }
                    // The reset sits inside the loop, so nextCheck is 0 after the sweep whenever
                    // the strip has at least one tile.
                    nextCheck = 0;
                }
            }

        }

        //roulette sounds
        if (rouletteSpinning)
        {
            // One tick each time the wheel moves another 0.64 along x, close to the slot width of
            // 0.63733315 used for the spin target.
            roulettesnd = (int)(RouletteWheel.transform.position.x / 0.64f);
            // Example: x = -3.9 gives (int)(-6.09) = -6. Moving on to x = -4.5 gives (int)(-7.03)
            // = -7, which plays one beep.
            if (roulettesnd != rouletteoldsnd)
            {
                rouletteoldsnd = roulettesnd;
                // beep1 is the roulette tick, separate from the strips' cratescroll1.
                beep1.Play();
            }
            // nextCheck is the same counter the case and jackpot blocks use. Roulette only raises
            // it and never runs the visibility sweep.
            nextCheck++;
        }

        //jackpot sounds
        if (jackpotSpinning)
        {
            // Same tick formula and visibility window as the case strip, applied to the jackpot
            // strip. It shares snd, oldsnd and nextCheck with the case spin.
            snd = (int)((jackpotScript.jackpotSpinGameObjectz[0].position.x + 0.830) / 1.742469213);
            if (snd != oldsnd)
            {
                oldsnd = snd;
                cratescroll1.Play();
            }
            nextCheck++;
            if (nextCheck > 5)
            {
                // Only tiles with -3 < x < 4 stay active. This is the same window the case strip
                // uses.
                for (int i = 0; i < jackpotScript.jackpotSpinGameObjectz.Length; i++)
                {
                    if (jackpotScript.jackpotSpinGameObjectz[i].position.x > -3 && jackpotScript.jackpotSpinGameObjectz[i].position.x < 4)
                    {
                        jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(false);
                    }
                    nextCheck = 0;
                }
            }

        }

        //touch
        if (Input.touchCount > 0)
        {
            // Only the first finger is read, and only in the frame it touches down, so holding or
            // dragging does not repeat a tap.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A zero-length ray from the touch point in world space works as a point test
                // against 2D colliders.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
                // A touch that hits no 2D collider does nothing this frame.
                if (hit)
                {
                    // Tile objects are named with their index in the source list. The item is read
                    // at that index and added to the target list before RemoveAt, because removing
                    // first would leave the index pointing at a different item. Both views are
                    // rebuilt right away so the names match the new indexes. These tag checks are
                    // separate ifs, not part of the else-if chain below.
                    if (hit.transform.gameObject.tag=="conTile")
                    {
                        // A contract holds at most 10 items. A tap on a full contract only plays a
                        // click.
                        if (contractSelectedItems.Count<10)
                        {
                            // brollover1 marks an accepted move, and bclick1 below marks a refused
                            // one.
                            brollover1.Play();
                            contractSelectedItems.Add(conSorted[Int32.Parse(hit.transform.gameObject.name)]);
                            conSorted.RemoveAt(Int32.Parse(hit.transform.gameObject.name));
                            // refreshContract redraws the selected side and refreshConInventory
                            // the remaining inventory, both from the lists as they stand after the
                            // move.
                            refreshContract();
                            refreshConInventory();
                        } else
                        {
                            // A refused tap leaves both lists and both views as they were.
                            bclick1.Play();
                        }

                    }
                    // Jackpot selection reuses contractSelectedItems and conSorted, the contract's
                    // lists. JackpotAddButton and ContractsText clear them when either screen is
                    // entered.
                    if (hit.transform.gameObject.tag == "jackTile")
                    {
                        if (contractSelectedItems.Count < 10)
                        {
                            brollover1.Play();
                            contractSelectedItems.Add(conSorted[Int32.Parse(hit.transform.gameObject.name)]);
                            conSorted.RemoveAt(Int32.Parse(hit.transform.gameObject.name));
                            // The lists are the contract's, but the jackpot's own views are
                            // redrawn, because the tiles tapped belong to the jackpot screen.
                            jackpotScript.refreshJackpotContract();
                            jackpotScript.refreshJackpotInventory();
                        }
                        else
                        {
                            bclick1.Play();
                        }

                    }
                    if (hit.transform.gameObject.tag == "coinTile")
                    {
                        // Coinflip moves items between coinflipList and c_CurrentPlayer using the
                        // same index-by-name rule, capped at 10.
                        if (cScr.c_CurrentPlayer.Count < 10)
                        {
                            brollover1.Play();
                            // The tile name is a position in coinflipList, so coinTile names have
                            // to follow that list's current order.
                            cScr.c_CurrentPlayer.Add(cScr.coinflipList[Int32.Parse(hit.transform.gameObject.name)]);
                            cScr.coinflipList.RemoveAt(Int32.Parse(hit.transform.gameObject.name));
                            // Both coinflip views are redrawn so that tile names match the shifted
                            // positions.
                            cScr.refreshCoinflipContract();
                            cScr.refreshcoinflipInventory();
                        }
                        else
                        {
                            bclick1.Play();
                        }

                    }

                    // The reverse moves, from the selection back to the inventory, are guarded by
                    // Count > 0, so a stale tile on an empty selection does nothing.
                    if (hit.transform.gameObject.tag == "coin2Tile" && cScr.c_CurrentPlayer.Count > 0)
                    {
                        brollover1.Play();
                        // The item goes to the end of coinflipList, not back to the position it
                        // came from.
                        cScr.coinflipList.Add(cScr.c_CurrentPlayer[Int32.Parse(hit.transform.gameObject.name)]);
                        cScr.c_CurrentPlayer.RemoveAt(Int32.Parse(hit.transform.gameObject.name));
                        cScr.refreshCoinflipContract();
                        cScr.refreshcoinflipInventory();
                    }

                    if (hit.transform.gameObject.tag == "jack2Tile" && contractSelectedItems.Count > 0)
                    {
                        brollover1.Play();
                        // jack2Tile names are positions in contractSelectedItems. The returned
                        // item is appended to conSorted rather than put back in its old place.
                        conSorted.Add(contractSelectedItems[Int32.Parse(hit.transform.gameObject.name)]);
                        contractSelectedItems.RemoveAt(Int32.Parse(hit.transform.gameObject.name));
                        jackpotScript.refreshJackpotContract();
                        jackpotScript.refreshJackpotInventory();
                    }

                    if (hit.transform.gameObject.tag=="con2Tile" && contractSelectedItems.Count>0)
                    {
                        brollover1.Play();
                        // The contract screen uses the same move: the position in
                        // contractSelectedItems comes from the tile name, and the item is appended
                        // to conSorted.
                        conSorted.Add(contractSelectedItems[Int32.Parse(hit.transform.gameObject.name)]);
                        contractSelectedItems.RemoveAt(Int32.Parse(hit.transform.gameObject.name));
                        refreshContract();
                        refreshConInventory();
                    }
                    //if tiles count is 10 gray button
                    if (contractSelectedItems.Count==10)
                    {
                        // These button states are set after every hit, whatever was tapped. At
                        // exactly 10 items only the contract's right button is enabled, and the
                        // jackpot button is left as it was.
                        cButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
                    } else if (contractSelectedItems.Count > 0)
                    {
                        // With 1 to 9 items the jackpot confirm is enabled and the contract
                        // confirm grayed. A jackpot entry therefore accepts any non-empty
                        // selection, while a contract needs exactly ten.
                        jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
                        cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
                    } else
                    {
                        // With nothing selected, both confirm buttons are grayed.
                        cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
                        jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
                    }
                    //avatars
                    if (hit.transform.gameObject.name=="ChangeAvatarLeft")
                    {
                        bclick1.Play();
                        Avatarpage--;
                        // RefreshAvatars draws whatever page number Avatarpage now holds.
                        RefreshAvatars();
                    }
                    else if (hit.transform.gameObject.name == "ChangeAvatarRight")
                    {
                        // The page number is neither checked nor clamped here. RefreshAvatars runs
                        // straight after.
                        bclick1.Play();
                        Avatarpage++;
                        RefreshAvatars();
                    }
                    else if (hit.transform.gameObject.tag == "avtrTile")
                    {
                        bclick1.Play();
                        // Avatar tiles are named with the avatar id itself, not a list index.
                        sScript.p_currentAvatar = Int32.Parse(hit.transform.gameObject.name);
                        // The new avatar id is only stored in sScript here. Nothing in this branch
                        // calls Save.
                        RefreshAvatars();
                    }
                    //inventory
                    if (hit.transform.gameObject.tag=="invTile")
                    {
                        bclick1.Play();
                        // The tile name is the item's uniqueid, not a list index. Sell and remove
                        // look the item up again with it.
                        selectedItem = Int32.Parse(hit.transform.gameObject.name);
                        // Wear names in save order, worn 0 Factory New to 4 Battle-Scarred,
                        // followed by the same five with StatTrak.
                        string[] quality = { "Factory New", "Minimal-Wear", "Field-Tested", "Well-Worn", "Battle-Scarred", "Factory New (Stattrak)", "Minimal-Wear (Stattrak)", "Field-Tested (Stattrak)", "Well-Worn (Stattrak)", "Battle-Scarred (Stattrak)" };
                        string[] type = { "Pistol", "Rifle", "Sniper rifle", "Submachine gun", "Shotgun", "Machine gun", "Knife", "Gloves" };
                        // Indexed directly by the item's collection number. The range check
                        // further down decides whether an entry is read at all.
                        string[] collection = { "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Souvenir The Cache", "Case Simulator 2", "Souvenir Cobblestone",
                            "Case Simulator 2", "Souvenir The Dust 2", "Case Simulator 2", "Souvenir Inferno", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Souvenir The Mirage",
                            "Souvenir The Nuke", "Case Simulator 2", "Souvenir The Overpass", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Weapon Case 1", "Weapon Case 2",
                            "Weapon Case 3", "Chroma Case", "Chroma Case 2", "eSports 2013 Case", "eSports 2013 Winter Case", "eSports 2014 Summer Case", "Falchion Case", "Huntsman Weapon Case",
                            "Operation Bravo Case", "Operation Breakout Weapon Case", "Operation Phoenix Weapon Case", "Operation Vanguard Weapon Case", "Winter Offensive Weapon Case", "Case Simulator 2",
                            "Case Simulator 2", "Case Simulator 2", "Rare Item", "Operation Breakout Weapon Case", "Falchion Case", "Huntsman Weapon Case", "Shadow Case", "Case Simulator 2", "Case Simulator 2",
                            "Case Simulator 2", "Case Simulator 2", "Shadow Case", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "The Gods and Monsters Collection", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Revolver Case", "Huntsman Weapon Case", "Operation Wildfire Case",
                            "Operation Wildfire Case", "Chroma Case 3", "Gamma Case", "Gamma Case", "Gamma 2 Case", "The Rising Sun", "The Chop Shop", "The Glove Collection", "The Glove Collection",
                            "Spectrum Case", "Spectrum Case", "Hydra Case", "Spectrum 2 Case", "The Assault Collection"
                        };
                        // Default heading, set before the lookup and kept when the collection
                        // number is outside the accepted range.
                        CaseName.text = "Case Simulator 2";
                        // Single() throws if no entry or more than one entry carries this
                        // uniqueid, so uniqueid has to be unique within gameSave. The tile's
                        // object name must be that uniqueid.
                        saveInfo item = sScript.gameSave.Single(r => r.uniqueid == selectedItem);
                        // The sprite key from the item data is looked up in dictSprites. A key
                        // missing from the dictionary makes the indexer throw
                        // KeyNotFoundException.
                        ItemPicture.sprite = dictSprites[itemz.WeaponsDatabase[item.id].sprite];
                        ItemName.text = itemz.WeaponsDatabase[item.id].name;
                        if (item.stattrak)
                        {
                            // quality[] lists the five wear names, then the same five with
                            // StatTrak, so a StatTrak item is shifted by 5. Worn must stay within
                            // 0..4.
                            QualityText.text = quality[item.worn + 5];
                        } else
                        {
                            QualityText.text = quality[item.worn];
                        }
                        // type numbers start at 1 (1 = Pistol … 8 = Gloves), so type - 1 indexes
                        // the array. Anything outside 1..8 shows "n/a".
                        if ((itemz.WeaponsDatabase[item.id].type >= 1) && (itemz.WeaponsDatabase[item.id].type <= 8))
                        {
                            TypeText.text = type[itemz.WeaponsDatabase[item.id].type - 1];
                        } else
                        {
                            TypeText.text = "n/a";
                        }
                        // RarityColors is indexed by quality, 0 to 6.
                        ItemStripe.color = RarityColors[itemz.WeaponsDatabase[item.id].quality];
                        // priceOffset 5 moves the lookup into the StatTrak half of p_price.
                        int priceOffset = 0;
                        if (item.stattrak)
                        {
                            priceOffset = 5;
                        }
                        // p_price holds ten prices per item, with the wear order reversed. Index =
                        // (5 if StatTrak) + 4 - worn. So Factory New (worn 0) is index 4,
                        // Battle-Scarred (worn 4) is index 0, and StatTrak uses 5..9. Example:
                        // StatTrak Field-Tested (worn 2) is 5 + 4 - 2 = 7. Zero or negative means
                        // there is no price.
                        if (pricez.PricesDatabase[item.id].p_price[priceOffset + 4 - item.worn] > 0)
                        {
                            // "F" prints two decimals in the current culture's format, e.g. 3.5 →
                            // "3.50".
                            PriceText.text = "$" + pricez.PricesDatabase[item.id].p_price[priceOffset + 4 - item.worn].ToString("F");
                        } else
                        {
                            PriceText.text = "n/a";
                        }
                        // Selling is offered only at $0.10 or more, which is the lowest price that
                        // turns into at least one gem after the ×10 truncation.
                        if (pricez.PricesDatabase[item.id].p_price[priceOffset + 4 - item.worn] >= 0.10)
                        {
                            // An item worth $0.10 or more shows the gem sell row and hides the
                            // can't-sell text and the gray overlay.
                            InvSellCantSell.SetActive(false);
                            InvSellGray.SetActive(false);
                            InvSellGem.SetActive(true);
                            InvSellNumber.gameObject.SetActive(true);
                            InvSellText.SetActive(true);
                            // Sell value in gems is the dollar price × 10, truncated. Example:
                            // $1.27 → 12.7 → 12 gems. Stored in currentItemGemPrice, which the
                            // sell button checks for > 0.
                            currentItemGemPrice = (int)(pricez.PricesDatabase[item.id].p_price[priceOffset + 4 - item.worn] * 10);
                            // "N0" adds group separators and no decimals, e.g. 12345 → "12,345" in
                            // an English culture.
                            InvSellNumber.text = currentItemGemPrice.ToString("N0");
                            // The text is centred, so the gem icon goes half the text width plus
                            // 0.01 to the right of centre, just past the last digit. The width is
                            // measured on the same "N0"-formatted string that is displayed.
                            InvSellGem.transform.localPosition = new Vector3(0.01f + (RouletteFont40.GetTextWidth(currentItemGemPrice.ToString("N0")) / 2f), -0.113f, 0);
                        } else
                        {
                            // A zero here is what makes InvSellButton refuse an item shown as
                            // unsellable.
                            currentItemGemPrice = 0;
                            InvSellCantSell.SetActive(true);
                            InvSellGray.SetActive(true);
                            InvSellGem.SetActive(false);
                            InvSellNumber.gameObject.SetActive(false);
                            InvSellText.SetActive(false);
                        }
                        // Only collection numbers from 5 up index the collection table. Smaller
                        // values, and values above 100, show the default case name.
                        if ((itemz.WeaponsDatabase[item.id].collection >= 5) && (itemz.WeaponsDatabase[item.id].collection <= 100))
                        {
                            // Example: collection 9 shows collection[9], "Souvenir The Dust 2".
                            CaseName.text = collection[itemz.WeaponsDatabase[item.id].collection];
                        } else
                        {
                            CaseName.text = "Case Simulator 2";
                        }
                        // The panel is shown only after every one of its fields has been filled.
                        InventoryDetails.SetActive(true);
                    }
                    //roulette
                    else if (hit.transform.gameObject.name == "RouletteBet")
                    {
                        bclick1.Play();
                        // Opens the number pad prefilled with the current chip value. The bet
                        // polling at the top of inputz then reads it every frame.
                        nicknamekeyboard = TouchScreenKeyboard.Open(currentBet.ToString(), TouchScreenKeyboardType.NumberPad);
                        // keyboardOnBet, not keyboardOn, so the shared keyboard field is treated
                        // as a bet and not as a nickname.
                        keyboardOnBet = true;
                    }
                    else if (hit.transform.gameObject.name == "RouletteSpinButton")
                    {
                        bclick1.Play();
                        // rouletteResultState tells how the previous result banner leaves: 1
                        // slides it down, 2 slides it right and rotates it. Both wait 1 s, then
                        // fade the overlay to opaque over 1 s and hide both objects. It is reset
                        // to 0 so the next spin does not replay the exit.
                        if (rouletteResultState == 1)
                        {
                            rouletteResultState = 0;
                            // The banner is shown again at its start pose, y -2.08 with no
                            // rotation, so the exit tween always starts from the same place.
                            RouletteResult.gameObject.SetActive(true);
                            // The overlay starts fully transparent in the panel colour (31, 38,
                            // 45).
                            RouletteResultFade.color = new Color32(31, 38, 45, 0);
                            RouletteResultFade.gameObject.SetActive(true);
                            RouletteResult.transform.localPosition = new Vector3(0, -2.08f, 0);
                            RouletteResult.transform.localRotation = Quaternion.Euler(0, 0, 0);
                            RouletteResultFade.gameObject.SetActive(true);
                            // The overlay turns opaque over 1 s after a 1 s delay, in step with
                            // the banner's exit.
                            RouletteResultFade.DOColor(new Color32(31, 38, 45, 255), 1).SetEase(Ease.InCubic).SetDelay(1);
                            // The banner drops from y -2.08 to -2.536 in that same second, and the
                            // false argument turns off snapping. OnComplete hides the banner and
                            // the overlay.
                            RouletteResult.transform.DOLocalMoveY(-2.536f, 1, false).SetEase(Ease.InCubic).SetDelay(1).OnComplete(() =>
                            {
                                RouletteResultFade.gameObject.SetActive(false);
                                RouletteResult.gameObject.SetActive(false);
                            });
                        }
                        else if (rouletteResultState == 2)
                        {
                            rouletteResultState = 0;
                            // Only the overlay is switched on in this branch. RouletteResult keeps
                            // whatever active state it already has.
                            RouletteResultFade.color = new Color32(31, 38, 45, 0);
                            RouletteResult.transform.localPosition = new Vector3(0, -2.08f, 0);
                            RouletteResult.transform.localRotation = Quaternion.Euler(0, 0, 0);
                            RouletteResultFade.gameObject.SetActive(true);
                            RouletteResultFade.DOColor(new Color32(31, 38, 45, 255), 1).SetEase(Ease.InCubic).SetDelay(1);
                            // The banner moves to x 1.67 and turns to -120 degrees at the same
                            // time, both after a 1 s delay.
                            RouletteResult.transform.DOLocalMoveX(1.67f, 1, false).SetEase(Ease.InCubic).SetDelay(1);
                            // The hide step hangs on the rotation tween's completion.
                            RouletteResult.transform.DOLocalRotate(new Vector3(0, 0, -120), 1).SetEase(Ease.InCubic).SetDelay(1).OnComplete(() =>
                            {
                                RouletteResultFade.gameObject.SetActive(false);
                                RouletteResult.gameObject.SetActive(false);
                            });
                        }
                        //set destination
                        if (RouletteNextBetList.Count == 0)
                        {
                            // The bag of upcoming results holds 30 numbers. It is refilled only
                            // when empty, so each batch of 30 spins draws every number placed in
                            // it exactly once.
                            List<bool> RouletteBetListControl = new List<bool>();
                            // Greens: Range(1, 3) on ints gives r1 = 1 or 2. Reds: r2 is a float
                            // draw between 45% and 55% of the remaining slots, truncated. With r1
                            // = 1 that range is 13.05 to 15.95, giving 13, 14 or 15. Black takes
                            // the rest, e.g. 30 - 1 - 14 = 15.
                            for (int i = 0; i < 30; i++)
                            {
                                // -1 marks a slot not yet filled. The green, red and black passes
                                // below overwrite every slot.
                                RouletteNextBetList.Add(-1);
                                RouletteBetListControl.Add(true);
                            }
                            //green
                            int r1 = UnityEngine.Random.Range(1, 3);
                            //red
                            int r2 = (int)(UnityEngine.Random.Range((30 - r1) * 0.45f, (30 - r1) * 0.55f));
                            //green
                            for (int i = 0; i < r1; i++)
                            {
                                int rnd = UnityEngine.Random.Range(0, 30);
                                // Redraws until it hits a free slot. At most 2 + 15 = 17 of the 30
                                // slots are taken at any point, so a free slot always remains and
                                // the loop ends.
                                while (RouletteBetListControl[rnd] == false)
                                {
                                    rnd = UnityEngine.Random.Range(0, 30);
                                }
                                RouletteNextBetList[rnd] = 0;
                                // The slot is marked as taken so the later draws skip it.
                                RouletteBetListControl[rnd] = false;
                            }
                            //red
                            for (int i = 0; i < r2; i++)
                            {
                                // Reds use the same draw-until-free rule as greens.
                                int rnd = UnityEngine.Random.Range(0, 30);
                                while (RouletteBetListControl[rnd] == false)
                                {
                                    rnd = UnityEngine.Random.Range(0, 30);
                                }
                                // Red results are the numbers 8–14. The upper bound 15 is
                                // exclusive.
                                RouletteNextBetList[rnd] = UnityEngine.Random.Range(8, 15);
                                RouletteBetListControl[rnd] = false;
                            }
                            //black
                            for (int i=0; i<30; i++)
                            {
                                // Any slot still free after the greens and reds becomes black.
                                if (RouletteBetListControl[i])
                                {
                                    // Black results are 1–7. Green was stored as 0 above, so the
                                    // numbers 0..14 encode the colour.
                                    RouletteNextBetList[i] = UnityEngine.Random.Range(1, 8);
                                }
                            }
                            // The control list is only used for this fill and is emptied once all
                            // 30 slots hold a number.
                            RouletteBetListControl.Clear();
                        }


                        int rouletteDestination = -1;
                        // Draws one random entry from the bag, not the next one in order. The
                        // entry is removed after the tween has been set up.
                        int r = UnityEngine.Random.Range(0, RouletteNextBetList.Count());
                        // Looks up the wheel slot that shows the drawn number. When a number
                        // appears more than once, the last match wins. Every number the bag can
                        // hold (0–14) needs an entry in RouletteConvertNumber for this lookup to
                        // find a slot.
                        for (int i=0; i<RouletteConvertNumber.Length; i++)
                        {
                            if (RouletteConvertNumber[i] == RouletteNextBetList[r])
                            {
                                // Example: if the drawn number is 5 and RouletteConvertNumber
                                // holds 5 at index 12, rouletteDestination becomes 12.
                                rouletteDestination = i;
                            }
                        }
                        // Target x = -36.47 plus a random offset between -0.07 and -0.58 within
                        // the slot, plus one slot width (-0.63733315) per slot index. Example:
                        // slot 10 gives -36.47 - 6.373 = -42.84, plus the offset. The move lasts 9
                        // s with OutCubic, and RouletteFinish receives the drawn number when it
                        // ends.
                        RouletteWheel.transform.DOLocalMoveX(-36.47f + UnityEngine.Random.Range(-0.07f, -0.58f) + (rouletteDestination * -0.63733315f), 9, false).SetEase(Ease.OutCubic).OnComplete(() =>
                        {
                            // The closure reads rouletteDestination, not r, so removing the bag
                            // entry below does not change the number passed on.
                            RouletteFinish(RouletteConvertNumber[rouletteDestination]);
                        });
                        // The drawn number leaves the bag. The bag is refilled on the next spin
                        // that finds it empty.
                        RouletteNextBetList.RemoveAt(r);
                        // RouletteBackGray and the locked menu stay on for the length of the spin.
                        RouletteBackGray.gameObject.SetActive(true);
                        DisableMenu(true);
                        // Snapshot of the stakes at spin time. The currentBet* fields stay
                        // separate and can change after this.
                        lockedBetRed = currentBetRed;
                        lockedBetGreen = currentBetGreen;
                        lockedBetBlack = currentBetBlack;
                        // RoulettePreFinish gets the same number right away, 9 s before
                        // RouletteFinish gets it when the wheel stops.
                        RoulettePreFinish(RouletteConvertNumber[rouletteDestination]);
                        // RouletteSpinGray is switched on for the spin, while the label text stays
                        // "Spin".
                        RouletteSpinGray.gameObject.SetActive(true);
                        RouletteSpinText.text = "Spin";
                        // Turns on the roulette tick block near the top of inputz from the next
                        // frame.
                        rouletteSpinning = true;
                    }
                    else if (hit.transform.gameObject.name == "Roulette10")
                    {
                        // The warning only depends on whether the chip value already equals the
                        // whole balance. The increase below runs either way, and RouletteRefresh2
                        // is called afterwards.
                        if (sScript.p_currentGem == currentBet)
                        {
                            // no1 is the refusal sound, played whenever the balance text flashes
                            // red.
                            no1.Play();
                            // The balance text turns red as a warning.
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            // x is a throwaway counter that exists only to give the tween
                            // something to animate.
                            int x = 0;
                            // The tween only counts a local int from 0 to 1 over 0.5 s as a timer
                            // that restores the balance colour. Kill(false) drops the running
                            // timer without running its OnComplete, so repeated taps keep the text
                            // red until 0.5 s after the last one.
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        } else
                        {
                            // A chip value different from the balance, above or below, plays the
                            // normal click. Only exact equality gives the warning.
                            bclick1.Play();
                        }
                        currentBet += 10;
                        RouletteRefresh2();
                    }
                    else if (hit.transform.gameObject.name == "AdBackground")
                    {
                        // Taps on the ad background are ignored while AdBreakCloseable is false.
                        if (AdBreakCloseable)
                        {
                            bclick1.Play();
                            // Cleared first, so the break can't be closed again until
                            // AdBreakCloseable is set once more.
                            AdBreakCloseable = false;
                            AdX.SetActive(false);
                            AdBreak.SetActive(false);
                        }
                    }
                    else if (hit.transform.gameObject.name == "Roulette100")
                    {
                        if (sScript.p_currentGem == currentBet)
                        {
                            no1.Play();
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            int x = 0;
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        }
                        else
                        {
                            bclick1.Play();
                        }
                        // A step of 100, with the same warning rule as the 10 button.
                        currentBet += 100;
                        RouletteRefresh2();
                    }
                    else if (hit.transform.gameObject.name == "Roulette1000")
                    {
                        if (sScript.p_currentGem == currentBet)
                        {
                            no1.Play();
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            int x = 0;
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        }
                        else
                        {
                            bclick1.Play();
                        }
                        // A step of 1000, with the same warning rule as the 10 button.
                        currentBet += 1000;
                        RouletteRefresh2();
                        }
                    else if (hit.transform.gameObject.name == "Roulette1/2")
                    {
                        bclick1.Play();
                        // Integer halving rounds down: 15 → 7, 1 → 0.
                        currentBet /= 2;
                        // RouletteRefresh2 redraws the screen with the halved chip value.
                        RouletteRefresh2();
                    }
                    else if (hit.transform.gameObject.name == "Roulettex2")
                    {
                        if (sScript.p_currentGem == currentBet)
                        {
                            no1.Play();
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            int x = 0;
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        }
                        else
                        {
                            bclick1.Play();
                        }
                        // Doubling is not checked against the balance here. That is left to
                        // RouletteRefresh2, which runs straight after.
                        currentBet *= 2;
                        RouletteRefresh2();
                    }
                    else if (hit.transform.gameObject.name == "RouletteMax")
                    {
                        bclick1.Play();
                        // Sets the chip value to the whole gem balance. After this, the 10, 100,
                        // 1000 and x2 buttons play the warning.
                        currentBet = sScript.p_currentGem;
                        RouletteRefresh2();
                    }
                    else if (hit.transform.gameObject.name == "RouletteClear")
                    {
                        bclick1.Play();
                        // The chip value is reset first, then the three colour stakes.
                        currentBet = 0;
                        // Clears the chip value and all three colour stakes together.
                        currentBetRed = 0;
                        currentBetGreen = 0;
                        currentBetBlack = 0;
                        RouletteRefresh2();
                    }
                    else if (hit.transform.gameObject.name == "RouletteRedButton")
                    {
                        // A colour button adds the whole chip value when it fits within the
                        // balance. Otherwise it adds whatever balance is still free, going all in.
                        // Only when nothing is free does it flash red. Example: balance 500, 300
                        // already on red, chip 300: 600 > 500, so red gets 500 - 300 = 200 more.
                        if (currentBetRed + currentBetGreen + currentBetBlack + currentBet <= sScript.p_currentGem)
                        {
                            bclick1.Play();
                            // Example: balance 1000, no stakes yet, chip 100. Since 0 + 100 ≤
                            // 1000, red becomes 100.
                            currentBetRed += currentBet;
                            RouletteRefresh2();
                        }
                        else if ((currentBetRed + currentBetGreen + currentBetBlack) < sScript.p_currentGem)
                        {
                            bclick1.Play();
                            currentBetRed += sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack;
                            RouletteRefresh2();
                        }
                        else
                        {
                            // Reached only when the three stakes already add up to the whole
                            // balance or more.
                            no1.Play();
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            int x = 0;
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        }

                    }
                    else if (hit.transform.gameObject.name == "RouletteGreenButton")
                    {
                        // The same three-way rule as the red button, applied to the green stake.
                        if (currentBetRed + currentBetGreen + currentBetBlack + currentBet <= sScript.p_currentGem)
                        {
                            bclick1.Play();
                            currentBetGreen += currentBet;
                            RouletteRefresh2();
                        }
                        else if ((currentBetRed + currentBetGreen + currentBetBlack) < sScript.p_currentGem)
                        {
                            bclick1.Play();
                            currentBetGreen += sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack;
                            RouletteRefresh2();
                        }
                        else
                        {
                            no1.Play();
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            int x = 0;
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        }

                    }
                    else if (hit.transform.gameObject.name == "RouletteBlackButton")
                    {
                        // The same three-way rule as the red button, applied to the black stake.
                        if (currentBetRed + currentBetGreen + currentBetBlack + currentBet <= sScript.p_currentGem)
                        {
                            bclick1.Play();
                            currentBetBlack += currentBet;
                            RouletteRefresh2();
                        }
                        else if ((currentBetRed + currentBetGreen + currentBetBlack) < sScript.p_currentGem)
                        {
                            bclick1.Play();
                            currentBetBlack += sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack;
                            RouletteRefresh2();
                        }
                        else
                        {
                            no1.Play();
                            RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
                            int x = 0;
                            changeColorTween.Kill(false);
                            changeColorTween = DOTween.To(() => x, (value) => x = value, x + 1, 0.5f).OnComplete(() =>
                            {
                                RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
                            });
                        }

                    }
                    //player
                    else if (hit.transform.gameObject.name=="PlayerAvatar")
                    {
                        bclick1.Play();
                        // profileSource records which screen opened the profile: 0 for the avatar
                        // on the inventory page, 1 for the casino menu. homeIcon uses it to go
                        // back.
                        profileSource = 0;
                        // Each screen sits at a fixed world position and navigation moves the
                        // camera there. Profile is at (10, 10). Others: cases (0, 0), inventory
                        // (0, 10), contracts (0, 20), jackpot (0, -20), coinflip (0, -40),
                        // roulette (0, -50), coinflip round (0, -70), casino menu (20, 10),
                        // collection (20, 0), upgrader (20, -10), upgrader selection (30, -10),
                        // shop (30, 10), shop list (40, 10), shop item (50, 10).
                        Camera.main.transform.position = new Vector3(10, 10, -9);
                        // The profile page uses its own header in place of the main one.
                        HeaderMain.SetActive(false);
                        HeaderProfile.SetActive(true);
                        // Page2 is the inventory page being left, and Page4 is shown in its place.
                        Page2.SetActive(false);
                        Page4.SetActive(true);
                        // Avatars are 1-based with 15 per page: avatar 1–15 → page 0, 16–30 → page
                        // 1.
                        Avatarpage = (sScript.p_currentAvatar - 1) / 15;
                        // Example: avatar 16 gives (16 - 1) / 15 = 1, the second page.
                        RefreshAvatars();
                        // The label shows the saved nickname, not anything half-typed.
                        ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
                        // Clears any half-typed name, so a later confirm does nothing until the
                        // keyboard delivers new text.
                        nicknametemp = string.Empty;
                        ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
                        // The pointer is placed under the options tab at once, without a tween, so
                        // it does not slide from the tab left open last time.
                        OptionsPointer.transform.localPosition = new Vector3(0.38f, 4.449999f, 1.0f);
                        // The profile always opens on its options page.
                        StatsPage.SetActive(false);
                        ProfilePage.SetActive(true);
                        RanksPage.SetActive(false);
                    }
                    //menu
                    else if (hit.transform.gameObject.name=="ProfileButton")
                    {
                        bclick1.Play();
                        // profileSource 1 sends homeIcon back to the casino menu.
                        profileSource = 1;
                        Camera.main.transform.position = new Vector3(10, 10, -9);
                        HeaderMain.SetActive(false);
                        HeaderProfile.SetActive(true);
                        // GamblingMenu is the screen being left here, where PlayerAvatar hides
                        // Page2 instead.
                        GamblingMenu.SetActive(false);
                        Page4.SetActive(true);
                        // The rest of the setup matches the PlayerAvatar branch.
                        Avatarpage = (sScript.p_currentAvatar - 1) / 15;
                        RefreshAvatars();
                        ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
                        nicknametemp = string.Empty;
                        ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
                        OptionsPointer.transform.localPosition = new Vector3(0.38f, 4.449999f, 1.0f);
                        StatsPage.SetActive(false);
                        ProfilePage.SetActive(true);
                        RanksPage.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "CollectionButton")
                    {
                        // casinoMode remembers the last casino screen: 0 menu, 1 jackpot, 2
                        // coinflip, 3 roulette, 4 shop, 5 collection, 6 upgrader. The JackpotText
                        // tab reopens that screen.
                        casinoMode = 5;
                        bclick1.Play();
                        // The collection page is activated before the camera moves there.
                        CollectionPage.SetActive(true);
                        Camera.main.transform.position = new Vector3(20, 0, -9);
                        JackpotTextMesh.text = "COLLECTION";
                        // The rank-up reward label is reset each time the collection opens.
                        swipeScript.RankUpRewardNumber.text = "+0";
                        GamblingMenu.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "UpgraderButton")
                    {
                        casinoMode = 6;
                        bclick1.Play();
                        UpgraderPage.SetActive(true);
                        // UpgraderInitialize runs on every entry from the menu, just as when the
                        // casino tab returns to mode 6.
                        UpgraderInitialize();
                        Camera.main.transform.position = new Vector3(20, -10, -9);
                        JackpotTextMesh.text = "UPGRADER";
                        GamblingMenu.SetActive(false);
                    }
                    //change nickname
                    else if (hit.transform.gameObject.name=="NamechangeConfirm")
                    {
                        bclick1.Play();
                        // Confirming with nothing typed leaves the current name as it is. The
                        // return ends inputz, and since touch handling is the last block, nothing
                        // else is skipped.
                        if (nicknametemp.Length == 0)
                        {
                            return;
                        }
                        // nicknametemp was copied before the keyboard text was trimmed that frame,
                        // so it is trimmed again to the 16-character limit before saving.
                        if (nicknametemp.Length > 16)
                        {
                            // Remove(16, Length - 16) keeps the first 16 characters, e.g. a
                            // 20-character name loses its last 4.
                            nicknametemp = nicknametemp.Remove(16, nicknametemp.Length-16);
                        }
                        // The name is held only in memory until the Save call below.
                        sScript.p_nickname = nicknametemp;
                        ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
                        nicknametemp = string.Empty;
                        ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
                        // Stops the keyboard polling, so text still in the keyboard no longer
                        // reaches nicknametemp or the tip.
                        keyboardOn = false;
                        // Save writes every public field of saveData, not just the nickname.
                        sScript.Save();
                    }
                    //home
                    else if (hit.transform.gameObject.name == "homeIcon")
                    {
                        bclick1.Play();
                        // Goes back to the screen that opened the profile: 0 inventory, 1 casino
                        // menu, 2 collection. Any other value only plays the click.
                        if (profileSource==0)
                        {
                            // Inventory position (0, 10).
                            Camera.main.transform.position = new Vector3(0, 10, -9);
                            Page4.SetActive(false);
                            Page2.SetActive(true);
                            RefreshProfile();
                            HeaderMain.SetActive(true);
                            HeaderProfile.SetActive(false);
                            // An open keyboard is no longer read once the profile is left.
                            keyboardOn = false;
                        } else if (profileSource == 1)
                        {
                            // Casino menu position (20, 10).
                            Camera.main.transform.position = new Vector3(20, 10, -9);
                            Page4.SetActive(false);
                            GamblingMenu.SetActive(true);
                            RefreshProfile();
                            HeaderMain.SetActive(true);
                            HeaderProfile.SetActive(false);
                            keyboardOn = false;
                        }
                        else if (profileSource == 2)
                        {
                            // Collection page position (20, 0).
                            Camera.main.transform.position = new Vector3(20, 0, -9);
                            Page4.SetActive(false);
                            CollectionPage.SetActive(true);
                            RefreshProfile();
                            HeaderMain.SetActive(true);
                            HeaderProfile.SetActive(false);
                            keyboardOn = false;
                        }

                    }
                    //profile pages
                    else if (hit.transform.gameObject.name=="OptionsText")
                    {
                        bclick1.Play();
                        // Pointer x positions for the three profile tabs: 0.38 options, 1.88
                        // ranks, -1.112 stats.
                        OptionsPointer.transform.DOLocalMoveX(0.38f, 0.5f).SetEase(Ease.OutCubic);
                        // Exactly one of the three profile pages is left active.
                        StatsPage.SetActive(false);
                        ProfilePage.SetActive(true);
                        RanksPage.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name=="NameChangeStripe")
                    {
                        bclick1.Play();
                        // Opens the default keyboard prefilled with the saved nickname.
                        nicknamekeyboard = TouchScreenKeyboard.Open(sScript.p_nickname, TouchScreenKeyboardType.Default);
                        // keyboardOn starts the nickname polling at the top of inputz from the
                        // next frame.
                        keyboardOn = true;
                    }
                    else if (hit.transform.gameObject.name=="RanksText")
                    {
                        bclick1.Play();
                        // 1.88 is the pointer position of the ranks tab.
                        OptionsPointer.transform.DOLocalMoveX(1.88f, 0.5f).SetEase(Ease.OutCubic);
                        StatsPage.SetActive(false);
                        ProfilePage.SetActive(false);
                        RanksPage.SetActive(true);
                    }
                    else if (hit.transform.gameObject.name == "StatsButton")
                    {
                        bclick1.Play();

                        //casesFunc
                        StatsMain.SetActive(true);
                        SkinsTab.SetActive(false);
                        CasesTab.SetActive(true);
                        GamblingTab.SetActive(false);
                        // Gray (98, 98, 98) marks the inactive tab labels and white the active
                        // one.
                        LabelSkins.color = new Color32(98, 98, 98, 255);
                        LabelCases.color = new Color32(255, 255, 255, 255);
                        LabelGambling.color = new Color32(98, 98, 98, 255);
                        // s_totalTime is in minutes and is split into days (1440 minutes), hours
                        // and minutes. Example: 1500 → 1 day with 60 left → 1 hour with 0 left →
                        // "1d 1h 0m". Values under a day or an hour show "0d" or "0h".
                        int time = sScript.s_totalTime;
                        string timetext = string.Empty;
                        if (time >= 1440)
                        {
                            timetext = (time / 1440).ToString() + "d ";
                            // Keeps only the remainder below one day, the same as time % 1440.
                            // Example: 3000 → "2d " with 3000 - 2880 = 120 left.
                            time -= (time / 1440) * 1440;
                        } else
                        {
                            timetext = "0d ";
                        }
                        if (time >= 60)
                        {
                            timetext = timetext + (time / 60).ToString() + "h ";
                            // Keeps the minutes below one hour. Continuing the example: 120 → "2h
                            // " with 0 left, so the text reads "2d 2h 0m".
                            time -= (time / 60) * 60;
                        } else
                        {
                            timetext = timetext + "0h ";
                        }
                        timetext = timetext + time.ToString() + "m";
                        // Row 0 is the play time, and rows 1 to 3 are the case, souvenir and
                        // special totals.
                        t_CasesText[0].text = timetext;
                        t_CasesText[1].text = sScript.s_totalCase.ToString();
                        t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
                        t_CasesText[3].text = sScript.s_totalSpecial.ToString();
                        // Rows 4..29 show s_totalOpened[0..25] one-to-one. The case buttons write
                        // indexes 0..24 through SelectedCase. This whole block is repeated for
                        // StatsButton, StatsText and LabelCases, so any change has to be made in
                        // all three.
                        t_CasesText[4].text = sScript.s_totalOpened[0].ToString();
                        t_CasesText[5].text = sScript.s_totalOpened[1].ToString();
                        t_CasesText[6].text = sScript.s_totalOpened[2].ToString();
                        t_CasesText[7].text = sScript.s_totalOpened[3].ToString();
                        t_CasesText[8].text = sScript.s_totalOpened[4].ToString();
                        t_CasesText[9].text = sScript.s_totalOpened[5].ToString();
                        t_CasesText[10].text = sScript.s_totalOpened[6].ToString();
                        t_CasesText[11].text = sScript.s_totalOpened[7].ToString();
                        t_CasesText[12].text = sScript.s_totalOpened[8].ToString();
                        t_CasesText[13].text = sScript.s_totalOpened[9].ToString();
                        t_CasesText[14].text = sScript.s_totalOpened[10].ToString();
                        t_CasesText[15].text = sScript.s_totalOpened[11].ToString();
                        t_CasesText[16].text = sScript.s_totalOpened[12].ToString();
                        t_CasesText[17].text = sScript.s_totalOpened[13].ToString();
                        t_CasesText[18].text = sScript.s_totalOpened[14].ToString();
                        t_CasesText[19].text = sScript.s_totalOpened[15].ToString();
                        t_CasesText[20].text = sScript.s_totalOpened[16].ToString();
                        t_CasesText[21].text = sScript.s_totalOpened[17].ToString();
                        t_CasesText[22].text = sScript.s_totalOpened[18].ToString();
                        t_CasesText[23].text = sScript.s_totalOpened[19].ToString();
                        t_CasesText[24].text = sScript.s_totalOpened[20].ToString();
                        t_CasesText[25].text = sScript.s_totalOpened[21].ToString();
                        t_CasesText[26].text = sScript.s_totalOpened[22].ToString();
                        t_CasesText[27].text = sScript.s_totalOpened[23].ToString();
                        t_CasesText[28].text = sScript.s_totalOpened[24].ToString();
                        t_CasesText[29].text = sScript.s_totalOpened[25].ToString();
                    }
                    else if (hit.transform.gameObject.name == "StatsText")
                    {
                        bclick1.Play();
                        OptionsPointer.transform.DOLocalMoveX(-1.112f, 0.5f).SetEase(Ease.OutCubic);
                        // StatsText also switches to the stats page. The tab filling that follows
                        // matches StatsButton.
                        StatsPage.SetActive(true);
                        ProfilePage.SetActive(false);
                        RanksPage.SetActive(false);

                        //casesFunc
                        StatsMain.SetActive(true);
                        SkinsTab.SetActive(false);
                        CasesTab.SetActive(true);
                        GamblingTab.SetActive(false);
                        LabelSkins.color = new Color32(98, 98, 98, 255);
                        LabelCases.color = new Color32(255, 255, 255, 255);
                        LabelGambling.color = new Color32(98, 98, 98, 255);
                        int time = sScript.s_totalTime;
                        string timetext = string.Empty;
                        if (time >= 1440)
                        {
                            timetext = (time / 1440).ToString() + "d ";
                            time -= (time / 1440) * 1440;
                        }
                        else
                        {
                            timetext = "0d ";
                        }
                        if (time >= 60)
                        {
                            timetext = timetext + (time / 60).ToString() + "h ";
                            time -= (time / 60) * 60;
                        }
                        else
                        {
                            timetext = timetext + "0h ";
                        }
                        timetext = timetext + time.ToString() + "m";
                        t_CasesText[0].text = timetext;
                        t_CasesText[1].text = sScript.s_totalCase.ToString();
                        t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
                        t_CasesText[3].text = sScript.s_totalSpecial.ToString();
                        t_CasesText[4].text = sScript.s_totalOpened[0].ToString();
                        t_CasesText[5].text = sScript.s_totalOpened[1].ToString();
                        t_CasesText[6].text = sScript.s_totalOpened[2].ToString();
                        t_CasesText[7].text = sScript.s_totalOpened[3].ToString();
                        t_CasesText[8].text = sScript.s_totalOpened[4].ToString();
                        t_CasesText[9].text = sScript.s_totalOpened[5].ToString();
                        t_CasesText[10].text = sScript.s_totalOpened[6].ToString();
                        t_CasesText[11].text = sScript.s_totalOpened[7].ToString();
                        t_CasesText[12].text = sScript.s_totalOpened[8].ToString();
                        t_CasesText[13].text = sScript.s_totalOpened[9].ToString();
                        t_CasesText[14].text = sScript.s_totalOpened[10].ToString();
                        t_CasesText[15].text = sScript.s_totalOpened[11].ToString();
                        t_CasesText[16].text = sScript.s_totalOpened[12].ToString();
                        t_CasesText[17].text = sScript.s_totalOpened[13].ToString();
                        t_CasesText[18].text = sScript.s_totalOpened[14].ToString();
                        t_CasesText[19].text = sScript.s_totalOpened[15].ToString();
                        t_CasesText[20].text = sScript.s_totalOpened[16].ToString();
                        t_CasesText[21].text = sScript.s_totalOpened[17].ToString();
                        t_CasesText[22].text = sScript.s_totalOpened[18].ToString();
                        t_CasesText[23].text = sScript.s_totalOpened[19].ToString();
                        t_CasesText[24].text = sScript.s_totalOpened[20].ToString();
                        t_CasesText[25].text = sScript.s_totalOpened[21].ToString();
                        t_CasesText[26].text = sScript.s_totalOpened[22].ToString();
                        t_CasesText[27].text = sScript.s_totalOpened[23].ToString();
                        t_CasesText[28].text = sScript.s_totalOpened[24].ToString();
                        t_CasesText[29].text = sScript.s_totalOpened[25].ToString();
                    }
                    else if (hit.transform.gameObject.name=="LabelCases")
                    {
                        bclick1.Play();
                        // LabelCases switches pages the same way but leaves the pointer where it
                        // is.
                        StatsPage.SetActive(true);
                        ProfilePage.SetActive(false);
                        RanksPage.SetActive(false);

                        //casesFunc
                        StatsMain.SetActive(true);
                        SkinsTab.SetActive(false);
                        CasesTab.SetActive(true);
                        GamblingTab.SetActive(false);
                        LabelSkins.color = new Color32(98, 98, 98, 255);
                        LabelCases.color = new Color32(255, 255, 255, 255);
                        LabelGambling.color = new Color32(98, 98, 98, 255);
                        int time = sScript.s_totalTime;
                        string timetext = string.Empty;
                        if (time >= 1440)
                        {
                            timetext = (time / 1440).ToString() + "d ";
                            time -= (time / 1440) * 1440;
                        }
                        else
                        {
                            timetext = "0d ";
                        }
                        if (time >= 60)
                        {
                            timetext = timetext + (time / 60).ToString() + "h ";
                            time -= (time / 60) * 60;
                        }
                        else
                        {
                            timetext = timetext + "0h ";
                        }
                        timetext = timetext + time.ToString() + "m";
                        t_CasesText[0].text = timetext;
                        t_CasesText[1].text = sScript.s_totalCase.ToString();
                        t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
                        t_CasesText[3].text = sScript.s_totalSpecial.ToString();
                        t_CasesText[4].text = sScript.s_totalOpened[0].ToString();
                        t_CasesText[5].text = sScript.s_totalOpened[1].ToString();
                        t_CasesText[6].text = sScript.s_totalOpened[2].ToString();
                        t_CasesText[7].text = sScript.s_totalOpened[3].ToString();
                        t_CasesText[8].text = sScript.s_totalOpened[4].ToString();
                        t_CasesText[9].text = sScript.s_totalOpened[5].ToString();
                        t_CasesText[10].text = sScript.s_totalOpened[6].ToString();
                        t_CasesText[11].text = sScript.s_totalOpened[7].ToString();
                        t_CasesText[12].text = sScript.s_totalOpened[8].ToString();
                        t_CasesText[13].text = sScript.s_totalOpened[9].ToString();
                        t_CasesText[14].text = sScript.s_totalOpened[10].ToString();
                        t_CasesText[15].text = sScript.s_totalOpened[11].ToString();
                        t_CasesText[16].text = sScript.s_totalOpened[12].ToString();
                        t_CasesText[17].text = sScript.s_totalOpened[13].ToString();
                        t_CasesText[18].text = sScript.s_totalOpened[14].ToString();
                        t_CasesText[19].text = sScript.s_totalOpened[15].ToString();
                        t_CasesText[20].text = sScript.s_totalOpened[16].ToString();
                        t_CasesText[21].text = sScript.s_totalOpened[17].ToString();
                        t_CasesText[22].text = sScript.s_totalOpened[18].ToString();
                        t_CasesText[23].text = sScript.s_totalOpened[19].ToString();
                        t_CasesText[24].text = sScript.s_totalOpened[20].ToString();
                        t_CasesText[25].text = sScript.s_totalOpened[21].ToString();
                        t_CasesText[26].text = sScript.s_totalOpened[22].ToString();
                        t_CasesText[27].text = sScript.s_totalOpened[23].ToString();
                        t_CasesText[28].text = sScript.s_totalOpened[24].ToString();
                        t_CasesText[29].text = sScript.s_totalOpened[25].ToString();
                    }
                    else if (hit.transform.gameObject.name=="LabelSkins")
                    {
                        bclick1.Play();

                        //skinsFunc
                        StatsMain.SetActive(true);
                        SkinsTab.SetActive(true);
                        CasesTab.SetActive(false);
                        GamblingTab.SetActive(false);
                        // Only the skins label is white while this tab is open.
                        LabelSkins.color = new Color32(255, 255, 255, 255);
                        LabelCases.color = new Color32(98, 98, 98, 255);
                        LabelGambling.color = new Color32(98, 98, 98, 255);
                        // Row 0 is the skin total, rows 1 to 7 are one count per rarity from white
                        // to the rarest, and rows 8 to 10 are the StatTrak and contract counts.
                        t_SkinsText[0].text = sScript.s_totalSkins.ToString();
                        t_SkinsText[1].text = sScript.s_totalWhite.ToString();
                        t_SkinsText[2].text = sScript.s_totalLightb.ToString();
                        t_SkinsText[3].text = sScript.s_totalBlue.ToString();
                        t_SkinsText[4].text = sScript.s_totalViolet.ToString();
                        t_SkinsText[5].text = sScript.s_totalPink.ToString();
                        t_SkinsText[6].text = sScript.s_totalRed.ToString();
                        t_SkinsText[7].text = sScript.s_totalRare.ToString();
                        t_SkinsText[8].text = sScript.s_totalStattrak.ToString();
                        t_SkinsText[9].text = sScript.s_totalContract.ToString();
                        t_SkinsText[10].text = sScript.s_totalStattrakContract.ToString();
                    }
                    else if (hit.transform.gameObject.name == "LabelGambling")
                    {
                        bclick1.Play();

                        StatsMain.SetActive(true);
                        SkinsTab.SetActive(false);
                        CasesTab.SetActive(false);
                        GamblingTab.SetActive(true);
                        LabelSkins.color = new Color32(98, 98, 98, 255);
                        LabelCases.color = new Color32(98, 98, 98, 255);
                        LabelGambling.color = new Color32(255, 255, 255, 255);
                        // Rows 0 to 4 are jackpot, 5 to 9 coinflip and 10 to 12 roulette.
                        t_GamblingText[0].text = sScript.s_totalJackpot.ToString();
                        // Jackpot and coinflip amounts are dollar values in two-decimal "F"
                        // format. The roulette amounts are shown as plain numbers.
                        t_GamblingText[1].text = "$" + sScript.s_totalJackpotearn.ToString("F");
                        t_GamblingText[2].text = "$" + sScript.s_totalJackpotlost.ToString("F");
                        t_GamblingText[3].text = sScript.s_totalJackpotwin.ToString();
                        t_GamblingText[4].text = sScript.s_totalJackpotlose.ToString();
                        t_GamblingText[5].text = sScript.s_totalCoinflip.ToString();
                        t_GamblingText[6].text = "$" + sScript.s_totalCoinflipearn.ToString("F");
                        t_GamblingText[7].text = "$" + sScript.s_totalCoinfliplost.ToString("F");
                        t_GamblingText[8].text = sScript.s_totalCoinflipwin.ToString();
                        t_GamblingText[9].text = sScript.s_totalCoinfliplose.ToString();
                        t_GamblingText[10].text = sScript.s_totalRoulette.ToString();
                        t_GamblingText[11].text = sScript.s_totalRouletteearn.ToString();
                        t_GamblingText[12].text = sScript.s_totalRoulettelost.ToString();
                    }
                    else if (hit.transform.gameObject.name=="Stats")
                    {
                        bclick1.Play();
                        // Closes the stats overlay. The profile page under it stays as it was.
                        StatsMain.SetActive(false);
                    }
                    //sellItem
                    else if (hit.transform.gameObject.name=="InvSellButton")
                    {
                        // currentItemGemPrice is above zero only when the details panel was opened
                        // for an item worth $0.10 or more. The payout is worked out again from the
                        // price table with the same ×10 truncation.
                        if (currentItemGemPrice > 0)
                        {
                            // The item is looked up by selectedItem, the uniqueid stored when its
                            // tile was tapped.
                            saveInfo item = sScript.gameSave.Single(r => r.uniqueid == selectedItem);
                            int priceOffset = 0;
                            if (item.stattrak)
                            {
                                priceOffset = 5;
                            }
                            if (pricez.PricesDatabase[item.id].p_price[priceOffset + 4 - item.worn] > 0)
                            {
                                // sell1 plays only when gems are actually credited.
                                sell1.Play();
                                sScript.p_currentGem += (int)(pricez.PricesDatabase[item.id].p_price[priceOffset + 4 - item.worn] * 10);
                                // The sale removes the item and credits the gems. Save, refresh
                                // and closing the details run whether or not the inner price check
                                // passed.
                                sScript.gameSave.Remove(item);
                            }
                            // Save writes the new balance and the shortened inventory together.
                            sScript.Save();
                            // The inventory is redrawn without the sold item before the details
                            // close.
                            refreshInventory();
                            InventoryDetails.SetActive(false);
                            // -1 means no item is selected. Single() on the next details tap will
                            // look the item up again by its uniqueid.
                            selectedItem = -1;
                        }

                    }
                    //removeItem
                    else if (hit.transform.gameObject.name == "InvRemoveButton")
                    {
                        // Plays the rollover sound rather than the sell sound, since nothing is
                        // paid.
                        brollover1.Play();
                        // Drops the selected item from the save with no payout, unlike
                        // InvSellButton.
                        saveInfo item = sScript.gameSave.Single(r => r.uniqueid == selectedItem);
                        // List.Remove matches by Equals, and saveInfo does not override it, so the
                        // exact object returned by Single is removed.
                        sScript.gameSave.Remove(item);
                        // The removal is written to disk at once.
                        sScript.Save();
                        refreshInventory();
                        InventoryDetails.SetActive(false);
                        selectedItem = -1;
                    }
                    //invPage
                    else if (hit.transform.gameObject.name == "FadeLeft")
                    {
                        pagescroll1.Play();
                        // refreshInventory draws whichever page currentPage now points to.
                        currentPage--;
                        refreshInventory();
                    }
                    //invItemDetails
                    else if (hit.transform.gameObject.name == "InventoryDetails" || hit.transform.gameObject.name == "invX")
                    {
                        bclick1.Play();
                        // Tapping the panel background or its X closes the panel and drops the
                        // selection.
                        InventoryDetails.SetActive(false);
                        selectedItem = -1;
                    }
                    else if (hit.transform.gameObject.name == "JackpotConfirmButton")
                    {
                        bclick1.Play();
                        // The pot list page goes back to the first one.
                        jackpotScript.JackpotListPage = 0;
                        // Resets the jackpot screen for the next round: the selection and pot list
                        // are cleared and the labels go back to zero.
                        adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
                        // Unlocks the menu that JackpotStartButton locked with DisableMenu(true).
                        DisableMenu(false);
                        // The shared selection is emptied along with the pot.
                        contractSelectedItems.Clear();
                        jackpotScript.JackpotList.Clear();
                        jackpotScript.JackpotEnded.SetActive(false);
                        jackpotScript.JackpotButtonPanel.SetActive(true);
                        // The jackpot screen leaves its selection state before its buttons and
                        // list are redrawn.
                        jackpotScript.activateJackpot(false);
                        jackpotScript.UpdateButtons();
                        jackpotScript.UpdateList();
                        // JackpotStar2 goes back to the dark colour (12, 9, 10).
                        jackpotScript.JackpotStar2.GetComponent<SpriteRenderer>().color = new Color32(12, 9, 10, 255);
                        // "0/50" is the skin count label of an empty pot.
                        jackpotScript.JackpotSkinsAmount.text = "0/50";
                        jackpotScript.JackpotChance.text = "Chance: 0%";
                        jackpotScript.JackpotTotalPrice.text = "Total: $0.00";
                        // The drop strip returns to x -2.49. This is the same start x as the case
                        // strip, which the tick formula reads as tile 0.
                        jackpotScript.JackpotDropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);
                    }
                    //jackpot create
                    else if (hit.transform.gameObject.name == "JackpotAddButton")
                    {
                        // Clears the shared selection list so items picked for a contract don't
                        // carry over into a jackpot entry.
                        bclick1.Play();
                        contractSelectedItems.Clear();
                        // Puts the jackpot screen into its selection state before the views are
                        // drawn.
                        jackpotScript.activateJackpot(true);
                        jackpotScript.refreshJackpotContract();
                        // JackpotSelectSkins is called before the tile container is shown.
                        jackpotScript.JackpotSelectSkins();
                        jackpotScript.JackpotTiles.SetActive(true);
                        // casesBackground is shown behind the selection. JackpotButtonLeft and
                        // JackpotButtonRight hide it again.
                        casesBackground.SetActive(true);
                        // The button stays grayed until the selection has items. The button logic
                        // after each tile tap then enables it.
                        jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
                    }
                    //jackpot difficulty
                    else if (hit.transform.gameObject.name == "JackpotDiffButton")
                    {
                        bclick1.Play();
                        // Difficulty cycles through 0..5 and wraps back to 0.
                        jackpotScript.difficulty++;
                        // Example: 5 → 6, which wraps back to 0.
                        if (jackpotScript.difficulty > 5)
                        {
                            jackpotScript.difficulty = 0;
                        }
                        // The buttons are redrawn to show the new difficulty.
                        jackpotScript.UpdateButtons();
                    }
                    //coinflip
                    else if (hit.transform.gameObject.name == "CoinflipTriggerCT")
                    {
                        bclick1.Play();
                        // CoinflipPlayerSide false means CT and true means T, as set by CoinCTIcon
                        // and CoinTIcon. Tapping the player's own side passes true, tapping the
                        // other side passes false.
                        if (cScr.CoinflipPlayerSide == false)
                        {
                            // Example: the player is CT (false) and taps the CT trigger, so true
                            // is passed.
                            cScr.CoinflipMainDetailsShow(true);
                        } else
                        {
                            cScr.CoinflipMainDetailsShow(false);
                        }
                    }
                    else if (hit.transform.gameObject.name == "CoinflipTriggerT")
                    {
                        bclick1.Play();
                        // Example: the player is CT (false) and taps the T trigger, so false is
                        // passed.
                        if (cScr.CoinflipPlayerSide == false)
                        {
                            cScr.CoinflipMainDetailsShow(false);
                        }
                        else
                        {
                            cScr.CoinflipMainDetailsShow(true);
                        }
                    }
                    else if (hit.transform.gameObject.name == "CoinflipMainDetailsButton")
                    {
                        bclick1.Play();
                        // Hides the details panel opened by the two triggers above.
                        cScr.CoinflipMainDetails.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "c_JoinButton0")
                    {
                        bclick1.Play();
                        // c_JoinButton0..5 each pass their own offer slot, 0 to 5.
                        cScr.c_UpdateOfferConfirm(0);
                    }
                    else if (hit.transform.gameObject.name == "c_JoinButton1")
                    {
                        bclick1.Play();
                        cScr.c_UpdateOfferConfirm(1);
                    }
                    else if (hit.transform.gameObject.name == "c_JoinButton2")
                    {
                        bclick1.Play();
                        cScr.c_UpdateOfferConfirm(2);
                    }
                    else if (hit.transform.gameObject.name == "c_JoinButton3")
                    {
                        bclick1.Play();
                        cScr.c_UpdateOfferConfirm(3);
                    }
                    else if (hit.transform.gameObject.name == "c_JoinButton4")
                    {
                        bclick1.Play();
                        cScr.c_UpdateOfferConfirm(4);
                    }
                    else if (hit.transform.gameObject.name == "c_JoinButton5")
                    {
                        bclick1.Play();
                        cScr.c_UpdateOfferConfirm(5);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipOfferLeaveButton")
                    {
                        bclick1.Play();
                        // Closes co_Confirm without calling any join.
                        cScr.co_Confirm.SetActive(false);
                    }
                    //roulette from casino page
                    else if (hit.transform.gameObject.name == "PlayRouletteButton")
                    {
                        bclick1.Play();
                        // The other casino screens are hidden before roulette is shown.
                        Jackpot.SetActive(false);
                        Coinflip.SetActive(false);
                        RouletteMain.SetActive(true);
                        casesBackground.SetActive(true);
                        // The result banner of an earlier spin stays hidden when the screen opens.
                        RouletteResult.gameObject.SetActive(false);
                        RouletteRefresh2();
                        RouletteBetGem.gameObject.SetActive(false);
                        // Only the hint text shows the 10–100000 range.
                        RouletteBetText.text = "Your bet (10 - 100000)";
                        Camera.main.transform.position = new Vector3(0, -50, -9);
                        casinoMode = 3;
                        // casinoMode 3 lets the casino tab come back to roulette, and the header
                        // reads ROULETTE.
                        JackpotTextMesh.text = "ROULETTE";
                    }
                    else if (hit.transform.gameObject.name == "CoinflipOfferJoinButton")
                    {
                        bclick1.Play();
                        // Join and create share the same setup and differ only in CoinflipJoining.
                        // Both clear the player's selection first.
                        cScr.CoinflipJoining = true;
                        // Clearing here keeps an earlier selection from carrying into a new entry.
                        cScr.c_CurrentPlayer.Clear();
                        cScr.activateCoinflip(true);
                        cScr.co_CSelect.SetActive(true);
                        cScr.refreshCoinflipContract();
                        // CoinflipSelectSkins fills the selection screen, and CoinflipTiles is
                        // shown after it.
                        cScr.CoinflipSelectSkins();
                        cScr.CoinflipTiles.SetActive(true);
                        // The menu stays locked until CoinflipButtonLeft, CoinflipSideLeaveButton,
                        // CoinflipMainLeaveButton or CoinflipMainConfirmButton unlocks it.
                        // CoinflipButtonRight keeps it locked.
                        DisableMenu(true);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipCreateButton")
                    {
                        bclick1.Play();
                        // false marks a new game being created rather than an offer being joined.
                        cScr.CoinflipJoining = false;
                        cScr.c_CurrentPlayer.Clear();
                        cScr.activateCoinflip(true);
                        cScr.co_CSelect.SetActive(true);
                        cScr.refreshCoinflipContract();
                        cScr.CoinflipSelectSkins();
                        cScr.CoinflipTiles.SetActive(true);
                        DisableMenu(true);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipButtonLeft")
                    {
                        bclick1.Play();
                        // Back to the coinflip lobby at (0, -40).
                        Camera.main.transform.position = new Vector3(0, -40, -9);
                        cScr.co_CSelect.SetActive(false);
                        cScr.activateCoinflip(false);
                        // Unlocks the menu locked by the join or create button.
                        DisableMenu(false);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipButtonRight")
                    {
                        bclick1.Play();
                        // Goes on to the round screen at (0, -70) with the menu still locked.
                        Camera.main.transform.position = new Vector3(0, -70, -9);
                        cScr.co_CSelect.SetActive(false);
                        cScr.activateCoinflip(false);
                        // CoinflipMainHandler runs after the selection state has been switched
                        // off.
                        cScr.CoinflipMainHandler();
                    }
                    else if (hit.transform.gameObject.name == "CoinCTIcon")
                    {
                        bclick1.Play();
                        cScr.CoinflipPlayerSide = false;
                        // A side must be picked before the accept button becomes green and gets
                        // its collider back.
                        cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
                        cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
                        cScr.CoinCTIconHighlight.SetActive(true);
                        cScr.CoinTIconHighlight.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "CoinTIcon")
                    {
                        bclick1.Play();
                        cScr.CoinflipPlayerSide = true;
                        // The same steps as CoinCTIcon, with T chosen and the T highlight lit.
                        cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
                        cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
                        cScr.CoinCTIconHighlight.SetActive(false);
                        cScr.CoinTIconHighlight.SetActive(true);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipSideLeaveButton")
                    {
                        bclick1.Play();
                        // Leaving before the round starts returns to the lobby and unlocks the
                        // menu.
                        cScr.CoinflipMain.SetActive(false);
                        Camera.main.transform.position = new Vector3(0, -40, -9);
                        DisableMenu(false);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipMainLeaveButton")
                    {
                        bclick1.Play();
                        // The shadow tweens are killed before the round's objects are hidden, and
                        // Kill(false) does not run their OnComplete.
                        cScr.CoinflipShadowCTTween.Kill(false);
                        cScr.CoinflipShadowTTween.Kill(false);
                        // The round screen is hidden only after its shadow tweens have been
                        // killed.
                        cScr.CoinflipMain.SetActive(false);
                        Camera.main.transform.position = new Vector3(0, -40, -9);
                        DisableMenu(false);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipMainConfirmButton")
                    {
                        bclick1.Play();
                        // Confirm ends the round: the camera goes back to the lobby, the offer
                        // confirm closes and the menu is unlocked.
                        cScr.CoinflipMain.SetActive(false);
                        Camera.main.transform.position = new Vector3(0, -40, -9);
                        cScr.co_Confirm.SetActive(false);
                        DisableMenu(false);
                        // The player's selection is emptied for the next game.
                        cScr.c_CurrentPlayer.Clear();
                        // The ad manager's interstitial check runs last, after the round has been
                        // closed.
                        adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
                    }
                    else if (hit.transform.gameObject.name == "CoinflipSideAcceptButton")
                    {
                        bclick1.Play();
                        // CoinflipMainSetup can only be reached once a side icon has enabled this
                        // button's collider.
                        cScr.CoinflipMainSetup();
                    }
                    else if (hit.transform.gameObject.name == "CoinflipMainStartButton")
                    {
                        bclick1.Play();
                        // The start box is swapped for the started view.
                        cScr.CoinflipMainStartBox.SetActive(false);
                        cScr.CoinflipMainStarted.SetActive(true);
                        // The offer is applied before the animation starts.
                        cScr.c_OfferChanger(cScr.currentOffer);
                        // CoinflipAnimation runs with the offer already applied.
                        cScr.CoinflipAnimation();
                    }
                    //steam icon
                    else if (hit.transform.gameObject.name == "selectCaseKeyIcon")
                    {
                        // Opens a fixed external page only when the tapped icon's itemName child
                        // reads "Case Simulator 2". Other key icons only play the click.
                        foreach (Transform child in hit.transform)
                        {
                            if (child.name == "itemName" && child.gameObject.GetComponent<TextMesh>().text == "Case Simulator 2")
                            {
                                Application.OpenURL("http://steamcommunity.com/profiles/76500000000000001");
                            }
                        }
                        // The click plays whether or not the page was opened.
                        bclick1.Play();
                    }
                    //collection
                    //unlocked new cases
                    else if (hit.transform.gameObject.name == "RankUpConfirm")
                    {
                        // Setting RankUpPageActive to false lets swipeList accept new touches
                        // again.
                        swipeScript.RankUpPage.SetActive(false);
                        swipeScript.RankUpPageActive = false;
                        // Makes swipeList skip the end of this same touch, so the confirm tap is
                        // not read as a tap on a collection tile.
                        swipeScript.RankUpIgnoreNextTouch = true;
                        bclick1.Play();
                    } else if (hit.transform.gameObject.name == "CollectionCasesLabel")
                    {
                        // Lists cases (type 0) from the top, with no case opened.
                        swipeScript.ChangeList(0,-1,-1);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "CollectionKnivesLabel")
                    {
                        // Lists knives (type 1) from the top, with none opened.
                        swipeScript.ChangeList(1, -1, -1);
                        bclick1.Play();
                    } else if (hit.transform.gameObject.name == "CollectionCheckBackButton")
                    {
                        // Closes the skin check and returns the camera to the collection page at
                        // (20, 0).
                        swipeScript.CollectionCheck.SetActive(false);
                        Camera.main.transform.position = new Vector3(20, 0, -9);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "CollectionItemButton")
                    {
                        bclick1.Play();
                        // Redraws the current list type from the top. Types other than 0 and 1
                        // only play the click.
                        if (swipeScript.CollectionType == 0)
                        {
                            swipeScript.ChangeList(0, -1, -1);
                        } else if (swipeScript.CollectionType == 1)
                        {
                            swipeScript.ChangeList(1, -1, -1);
                        }
                    }
                    //upgrader
                    else if (hit.transform.gameObject.name == "UpgrRefreshButton")
                    {
                        // Refresh, upgrade, multiplier and left-item taps all return while an
                        // upgrade is running, so its state can't change mid-animation.
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        // The refresh icon is swapped for the countdown label, and the button
                        // turns gray.
                        UpgrRefreshIcon.SetActive(false);
                        UpgrRefreshTimer.gameObject.SetActive(true);
                        UpgrRefreshButton.color = new Color32(81, 81, 81, 255);
                        // The collider is switched off for the 2 s cooldown so repeated taps can't
                        // trigger several refreshes. The tween counts the label down from 2.0 s to
                        // 0.0 s (format N1) and then restores the icon, colour and collider.
                        UpgrRefreshButton.GetComponent<BoxCollider2D>().enabled = false;
                        // Uses the setter-only overload of DOTween.To. value runs linearly from 2
                        // to 0, and each step writes the label, e.g. 1.5 → "1.5s".
                        u_RefreshTimer = DOTween.To(setter: value =>
                        {
                            UpgrRefreshTimer.text = value.ToString("N1") + "s";
                        }, startValue: 2, endValue: 0, duration: 2).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            UpgrRefreshIcon.SetActive(true);
                            UpgrRefreshTimer.gameObject.SetActive(false);
                            UpgrRefreshButton.color = new Color32(53, 152, 230, 255);
                            UpgrRefreshButton.GetComponent<BoxCollider2D>().enabled = true;
                        });
                        // Rewards, right skin and multiplier are recomputed in that order.
                        UpgraderUpdateRewards();
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "UpgrConfirmButton")
                    {
                        // Clearing the running flag here allows upgrader taps again after a result
                        // has been confirmed.
                        u_UpgraderRunning = false;
                        // Unlocks the menu for the next upgrade.
                        DisableMenu(false);
                        // The upgrader page is reinitialised before the interstitial check.
                        UpgraderInitialize();
                        adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "UpgrUpgradeButton")
                    {
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        // In this handler only the running flag is checked before upgraderStart is
                        // called.
                        upgraderStart();
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "UpgrMultx15")
                    {
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        // u_SelectedMultiplier is an index: 0, 1, 2, 3 for the x15, x20, x50 and
                        // x100 buttons.
                        u_SelectedMultiplier = 0;
                        // The right skin and the multiplier are recomputed in the same order as on
                        // refresh.
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "UpgrMultx20")
                    {
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        // Index 1, the x20 button.
                        u_SelectedMultiplier = 1;
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "UpgrMultx50")
                    {
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        // Index 2, the x50 button.
                        u_SelectedMultiplier = 2;
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "UpgrMultx100")
                    {
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        // Index 3, the x100 button.
                        u_SelectedMultiplier = 3;
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        bclick1.Play();
                    }
                    //contract
                    else if (hit.transform.gameObject.name == "menu0")
                    {
                        // The menu entries pair a contract quality with a StatTrak flag: menu0/1
                        // quality 1, menu2/3 quality 2, menu4/5 quality 3, menu6/7 quality 4 (odd
                        // entries are StatTrak), and menu8 quality 0 without StatTrak.
                        contractQuality = 1;
                        contractStatTrak = false;
                        // Quality and StatTrak are set before activateContract(true) runs, so it
                        // sees the new values.
                        activateContract(true);
                        // cButtonLeft, which closes the contract, is ungrayed once a contract is
                        // open.
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu1")
                    {
                        contractQuality = 1;
                        // The StatTrak variant of the quality-1 contract.
                        contractStatTrak = true;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu2")
                    {
                        contractQuality = 2;
                        contractStatTrak = false;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu3")
                    {
                        contractQuality = 2;
                        contractStatTrak = true;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu4")
                    {
                        contractQuality = 3;
                        contractStatTrak = false;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu5")
                    {
                        contractQuality = 3;
                        contractStatTrak = true;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu6")
                    {
                        contractQuality = 4;
                        contractStatTrak = false;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu7")
                    {
                        contractQuality = 4;
                        contractStatTrak = true;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "menu8")
                    {
                        // Quality 0 has only this one entry, without a StatTrak variant.
                        contractQuality = 0;
                        contractStatTrak = false;
                        activateContract(true);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
                        bclick1.Play();
                    }

                    else if (hit.transform.gameObject.name == "FadeRight")
                    {
                        pagescroll1.Play();
                        // refreshInventory draws whichever page currentPage now points to.
                        currentPage++;
                        refreshInventory();
                    }
                    //upgrInvSelect
                    else if (hit.transform.gameObject.name == "UpgrLeftItemBackground")
                    {
                        if (u_UpgraderRunning)
                        {
                            return;
                        }
                        bclick1.Play();
                        // The inventory picker at (30, -10) opens on its first page.
                        UpgraderSelect.SetActive(true);
                        Camera.main.transform.position = new Vector3(30, -10, -9);
                        u_currentPage = 0;
                        upgraderInventory();
                    }
                    else if (hit.transform.gameObject.name == "UpgrSelectCancelButton")
                    {
                        bclick1.Play();
                        UpgraderSelect.SetActive(false);
                        // The left icon is hidden and the upgrade button grayed, since no item is
                        // chosen any more.
                        UpgrLeftItemIcon.SetActive(false);
                        UpgrUpgradeGray.SetActive(true);
                        // A cancel clears both the chosen item and the target skin, and the null
                        // is passed on to UpgraderSetSkin.
                        u_selectedItem = null;
                        // The target skin is cleared together with the chosen item.
                        upgrWinSkin = null;
                        // UpgraderSetSkin is handed the null item.
                        UpgraderSetSkin(u_selectedItem);
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        Camera.main.transform.position = new Vector3(20, -10, -9);
                    }
                    else if (hit.transform.gameObject.name == "UpgrSelectConfirmButton")
                    {
                        bclick1.Play();
                        // The picker closes before the choice is applied.
                        UpgraderSelect.SetActive(false);
                        // Only the confirm copies the temporary tile choice into u_selectedItem.
                        // Cancel drops it.
                        u_selectedItem = u_tmpSelectedItem;
                        // Unlike the multiplier buttons, this also recomputes the rewards before
                        // the right skin and the multiplier.
                        UpgraderSetSkin(u_selectedItem);
                        UpgraderUpdateRewards();
                        UpgraderSetRightSkin();
                        UpgraderMultiplier();
                        Camera.main.transform.position = new Vector3(20, -10, -9);
                    }
                    else if (hit.transform.gameObject.tag == "upgrTile")
                    {
                        bclick1.Play();
                        // Upgrader tiles are named with their index in upgrList. All highlights
                        // are switched off, then only the tile whose name matches is lit.
                        int id = Int32.Parse(hit.transform.gameObject.name);
                        // The tile name is a position in upgrList, which has to be the list the
                        // tiles were drawn from.
                        u_tmpSelectedItem = upgrList[id];
                        foreach (Transform child in UpgrInventoryTiles.transform)
                        {
                            foreach (Transform child2 in child.transform)
                            {
                                if (child2.name == "itemHighlight")
                                {
                                    child2.gameObject.SetActive(false);
                                }

                            }
                            // Tile names are compared as strings against the parsed index.
                            if (child.name == id.ToString())
                            {
                                foreach (Transform child2 in child.transform)
                                {
                                    if (child2.name == "itemHighlight")
                                    {
                                        child2.gameObject.SetActive(true);
                                    }

                                }
                            }
                        }
                        // The picker's confirm button is enabled once any tile has been tapped.
                        UpgrSelectConfirmGray.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "UpgrFadeLeft")
                    {
                        pagescroll1.Play();
                        // u_currentPage is lowered, and upgraderInventory draws that page.
                        u_currentPage--;
                        upgraderInventory();
                    }
                    else if (hit.transform.gameObject.name == "UpgrFadeRight")
                    {
                        pagescroll1.Play();
                        // u_currentPage is raised, and upgraderInventory draws that page.
                        u_currentPage++;
                        upgraderInventory();
                    }
                    else if (hit.transform.gameObject.name == "ContractFadeLeft")
                    {
                        pagescroll1.Play();
                        // ccurrentPage is the page number of the contract inventory.
                        ccurrentPage--;
                        refreshConInventory();
                    }
                    else if (hit.transform.gameObject.name == "ContractFadeRight")
                    {
                        pagescroll1.Play();
                        // Raises the contract inventory page and redraws it.
                        ccurrentPage++;
                        refreshConInventory();
                    }
                    //jackpot
                    else if (hit.transform.gameObject.name == "JackpotFadeLeft")
                    {
                        pagescroll1.Play();
                        // JackpotcurrentPage belongs to the jackpot selection inventory.
                        jackpotScript.JackpotcurrentPage--;
                        jackpotScript.refreshJackpotInventory();
                    }
                    else if (hit.transform.gameObject.name == "JackpotFadeRight")
                    {
                        pagescroll1.Play();
                        // Raises the jackpot inventory page and redraws it.
                        jackpotScript.JackpotcurrentPage++;
                        jackpotScript.refreshJackpotInventory();
                    }
                    //coinflip
                    else if (hit.transform.gameObject.name == "CoinflipFadeLeft")
                    {
                        pagescroll1.Play();
                        // CoinflipcurrentPage belongs to the coinflip selection inventory.
                        cScr.CoinflipcurrentPage--;
                        cScr.refreshcoinflipInventory();
                    }
                    else if (hit.transform.gameObject.name == "CoinflipFadeRight")
                    {
                        pagescroll1.Play();
                        // Raises the coinflip inventory page and redraws it.
                        cScr.CoinflipcurrentPage++;
                        cScr.refreshcoinflipInventory();
                    }

                    //contract
                    else if (hit.transform.gameObject.name == "cButtonLeft")
                    {
                        bclick1.Play();
                        // Closes the contract and grays its left button again.
                        activateContract(false);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
                        // Leaving the contract clears both lists, so the next contract starts
                        // empty.
                        contractSelectedItems.Clear();
                        conSorted.Clear();
                        refreshContract();
                        // The contract inventory's info text is hidden along with it.
                        ConInvInfoText.SetActive(false);
                    }
                    //jackpotCreate
                    else if (hit.transform.gameObject.name == "JackpotButtonLeft")
                    {
                        bclick1.Play();
                        // Leaving jackpot selection clears the shared lists and the pot list, so
                        // nothing picked carries over.
                        jackpotScript.activateJackpot(false);
                        contractSelectedItems.Clear();
                        conSorted.Clear();
                        jackpotScript.JackpotList.Clear();
                        jackpotScript.UpdateButtons();
                        jackpotScript.JackpotInvInfoText.SetActive(false);
                        jackpotScript.JackpotBox.SetActive(true);
                        jackpotScript.JackpotStar.SetActive(true);
                        // The jackpot list is redrawn empty.
                        jackpotScript.UpdateList();
                        // Camera back to the jackpot screen at (0, -20).
                        Camera.main.transform.position = new Vector3(0, -20, -9);
                        jackpotScript.JackpotSelect.SetActive(false);
                        // casesBackground, shown by JackpotAddButton, is hidden again.
                        casesBackground.SetActive(false);
                    }
                    //cWinscreen
                    else if (hit.transform.gameObject.name == "ContractMiddle")
                    {
                        // Closes the win screen and resets the contract state, the same way
                        // cButtonLeft does.
                        ContractMiddleGray.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 187);
                        // The middle overlay goes back to its alpha of 187 and can be tapped
                        // again.
                        ContractMiddleGray.GetComponent<BoxCollider2D>().enabled = true;
                        ContractsInfoText.SetActive(false);
                        bclick1.Play();
                        // The win screen and its seals are hidden before the contract is reset.
                        cWinScreen.SetActive(false);
                        csmallSeal.SetActive(false);
                        cbigSeal.SetActive(false);
                        activateContract(false);
                        contractSelectedItems.Clear();
                        conSorted.Clear();
                        refreshContract();
                        adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
                    }
                    //contract create
                    else if (hit.transform.gameObject.name == "cButtonRight")
                    {
                        bclick1.Play();
                        // The create button is grayed at once. The button logic after a later tile
                        // tap enables it again at ten items.
                        cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);

                        // Picks one of the ten inputs at random. Range(0, 10) yields 0..9, so this
                        // needs exactly ten selected items. cButtonRightGray is only cleared when
                        // the count is 10. The chosen input decides the collection, and the result
                        // is one quality step above that input. Inputs that share a collection are
                        // therefore picked more often. For example, 7 of 10 from one collection
                        // gives a 70% chance that the result comes from it.
                        var rnd = UnityEngine.Random.Range(0, 10);
                        // The query captures rnd itself, not its value. It is enumerated only by
                        // ToList and by resSet.Count() below, both before rnd is reused, so both
                        // see the chosen input.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                         weapons.collection == itemz.WeaponsDatabase[contractSelectedItems[rnd].id].collection &&
                                         weapons.quality == contractSelectedItems[rnd].quality + 1
                                     select weapons;
                        // ToList fixes the candidates. Every later read uses ResList, except the
                        // count used for the draw.
                        List<Weapon> ResList = resSet.ToList();
                        // No item exists one quality above the chosen input in its collection. The
                        // else branch then resets the contract screen without touching the save,
                        // so no inputs are consumed.
                        if (ResList.Count > 0)
                        {
                            // rnd is reused here. It first held the index of the chosen input and
                            // from now on indexes ResList, the candidate results, from 0 to
                            // Count-1.
                            rnd = UnityEngine.Random.Range(0, resSet.Count());
                            // Each successful contract adds one skin to the skins total.
                            sScript.s_totalSkins++;
                            // XP per result quality: 3, 4, 5, 7, 7, 10, 10 for qualities 0 to 6.
                            // Each branch also raises the matching per-rarity counter shown on the
                            // Skins stats tab.
                            int q = ResList[rnd].quality;
                            // Example: a quality-3 result gives 7 XP and one more violet count.
                            if (q == 0)
                            {
                                AddXP(3);
                                sScript.s_totalWhite++;
                            } else if (q == 1)
                            {
                                AddXP(4);
                                sScript.s_totalLightb++;
                            } else if (q == 2)
                            {
                                AddXP(5);
                                sScript.s_totalBlue++;
                            } else if (q == 3)
                            {
                                AddXP(7);
                                sScript.s_totalViolet++;
                            } else if (q == 4)
                            {
                                AddXP(7);
                                sScript.s_totalPink++;
                            } else if (q == 5)
                            {
                                AddXP(10);
                                sScript.s_totalRed++;
                            } else if (q == 6)
                            {
                                AddXP(10);
                                sScript.s_totalRare++;
                            }
                            // Every StatTrak contract raises both s_totalStattrak and
                            // s_totalStattrakContract. A normal contract raises only
                            // s_totalContract.
                            if (contractStatTrak)
                            {
                                sScript.s_totalStattrak++;
                            }
                            if (!contractStatTrak)
                            {
                                sScript.s_totalContract++;
                            } else
                            {
                                sScript.s_totalStattrakContract++;
                            }

                            // Random wear from 0 to 4 (Factory New to Battle-Scarred). It is used
                            // both for the new save entry and for the price index below.
                            int worn = UnityEngine.Random.Range(0, 5);
                            // The new entry gets sScript.openedCases as its uniqueid argument,
                            // together with the random wear and the contract's StatTrak flag.
                            AddSkin(new saveInfo(sScript.openedCases, ResList[rnd].id, ResList[rnd].quality, worn, contractStatTrak));
                            // The new skin is added first, then each of the ten inputs is looked
                            // up and removed from gameSave, and everything is saved in one call.
                            // The win screen below only reads from ResList and the databases, not
                            // from the removed inputs.
                            for (int i = 0; i < contractSelectedItems.Count; i++)
                            {
                                // Each input is found with FindWeaponIndex and removed by index,
                                // one at a time, so each search runs on the list as already
                                // shortened by the previous removal.
                                sScript.gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
                            }
                            // One Save covers the new skin, the removed inputs and the raised
                            // counters.
                            sScript.Save();
                            // The win screen and both seals are shown before their colours are set
                            // below.
                            cWinScreen.SetActive(true);
                            csmallSeal.SetActive(true);
                            cbigSeal.SetActive(true);
                            // cwinPic shows the result's sprite from dictSprites.
                            cwinPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[ResList[rnd].id].sprite];
                            int priceOffset = 0;
                            if (!contractStatTrak)
                            {
                                // The footer and its shadow always carry the same text.
                                cwinFooter.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[ResList[rnd].id].name;
                                cwinFooterShadow.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[ResList[rnd].id].name;
                                priceOffset = 0;
                            } else
                            {
                                // StatTrak results get the prefix on the name only.
                                string dname = "StatTrak™ " + itemz.WeaponsDatabase[ResList[rnd].id].name;
                                cwinFooter.GetComponent<TextMesh>().text = dname;
                                cwinFooterShadow.GetComponent<TextMesh>().text = dname;
                                priceOffset = 5;
                            }
                            // Wear names for the win screen, worn 0 to 4.
                            if (worn == 0)
                            {
                                cwinWorn.GetComponent<TextMesh>().text = "Factory New";
                                cwinWornShadow.GetComponent<TextMesh>().text = "Factory New";
                            }
                            else if (worn == 1)
                            {
                                cwinWorn.GetComponent<TextMesh>().text = "Minimal Wear";
                                cwinWornShadow.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            else if (worn == 2)
                            {
                                cwinWorn.GetComponent<TextMesh>().text = "Field-Tested";
                                cwinWornShadow.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            else if (worn == 3)
                            {
                                cwinWorn.GetComponent<TextMesh>().text = "Well-Worn";
                                cwinWornShadow.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            else if (worn == 4)
                            {
                                cwinWorn.GetComponent<TextMesh>().text = "Battle-Scarred";
                                cwinWornShadow.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                            // Same price layout as in the inventory details: index = (5 if
                            // StatTrak) + 4 - wear. For a non-StatTrak Well-Worn result (wear 3)
                            // that is p_price[1]. For a StatTrak Factory New result it is
                            // p_price[9]. A value of 0 or less shows "n/a" instead of a price.
                            if (pricez.PricesDatabase[ResList[rnd].id].p_price[priceOffset + 4 - worn] > 0)
                            {
                                // The price is appended after the wear name, e.g. "Field-Tested -
                                // $1.23".
                                cwinWorn.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[ResList[rnd].id].p_price[priceOffset + 4 - worn].ToString("F");
                                cwinWornShadow.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[ResList[rnd].id].p_price[priceOffset + 4 - worn].ToString("F");
                            }
                            else
                            {
                                cwinWorn.GetComponent<TextMesh>().text += " - n/a";
                                cwinWornShadow.GetComponent<TextMesh>().text += " - n/a";
                            }
                            // The colour, sound and sparkles of the win screen follow the rarity
                            // of the result. Qualities 3 and above turn the sparkles on. Quality 6
                            // uses a yellow seal on the plain grey header.
                            int q2 = itemz.WeaponsDatabase[ResList[rnd].id].quality;
                            if (q2 == 0)
                            {
                                // unbox1 plays for qualities 0 and 1, and unbox2 to unbox6 go with
                                // qualities 2 to 6.
                                unbox1.GetComponent<AudioSource>().Play();
                                cpSparkles.SetActive(false);
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
                                // The big seal uses the same colour at alpha 110.
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 110);
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
                            }
                            else if (q2 == 1)
                            {
                                unbox1.GetComponent<AudioSource>().Play();
                                cpSparkles.SetActive(false);
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 110);
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
                            }
                            else if (q2 == 2)
                            {
                                unbox2.GetComponent<AudioSource>().Play();
                                cpSparkles.SetActive(false);
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 255);
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 110);
                                // From quality 2 on, the header and footer use their own shade
                                // instead of the seal colour.
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
                            }
                            else if (q2 == 3)
                            {
                                unbox3.GetComponent<AudioSource>().Play();
                                // Sparkles are on from quality 3 up.
                                cpSparkles.SetActive(true);
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 255);
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 110);
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
                            }
                            else if (q2 == 4)
                            {
                                unbox4.GetComponent<AudioSource>().Play();
                                cpSparkles.SetActive(true);
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 255);
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 110);
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
                            }
                            else if (q2 == 5)
                            {
                                unbox5.GetComponent<AudioSource>().Play();
                                cpSparkles.SetActive(true);
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 255);
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 110);
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
                            }
                            else if (q2 == 6)
                            {
                                unbox6.GetComponent<AudioSource>().Play();
                                cpSparkles.SetActive(true);
                                // Quality 6 uses a yellow seal.
                                csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 255);
                                cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 110);
                                cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
                                cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
                            }

                        } else
                        {
                            activateContract(false);
                            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
                            contractSelectedItems.Clear();
                            conSorted.Clear();
                            refreshContract();
                            ConInvInfoText.SetActive(false);
                        }
                    }
                    //jackpot create confirm
                    else if (hit.transform.gameObject.name == "JackpotButtonRight")
                    {
                        bclick1.Play();
                        // casesBackground is hidden as the selection closes.
                        casesBackground.SetActive(false);
                        jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
                        jackpotScript.JackpotSelect.SetActive(false);
                        // The pot list is rebuilt from the selection each time, so an earlier
                        // confirm leaves nothing behind.
                        jackpotScript.JackpotList.Clear();
                        for (int i = 0; i < contractSelectedItems.Count; i++)
                        {
                            // Each selected item's price comes from the same p_price index as
                            // elsewhere: (5 if StatTrak) + 4 - worn.
                            jackpotScript.JackpotList.Add(new JackpotSkin(contractSelectedItems[i].uniqueid, contractSelectedItems[i].id, contractSelectedItems[i].worn, pricez.PricesDatabase[contractSelectedItems[i].id].p_price[(contractSelectedItems[i].stattrak == true ? 5 : 0) + 4 - contractSelectedItems[i].worn], contractSelectedItems[i].stattrak));
                        }
                        // The pot list is kept sorted by price, highest first.
                        jackpotScript.JackpotList = jackpotScript.JackpotList.OrderByDescending(o => o.price).ToList();
                        // The list and the buttons are redrawn after sorting.
                        jackpotScript.UpdateList();
                        jackpotScript.UpdateButtons();
                        jackpotScript.JackpotBox.SetActive(true);
                        jackpotScript.JackpotStar.SetActive(true);
                        // Camera back to the jackpot screen at (0, -20).
                        Camera.main.transform.position = new Vector3(0, -20, -9);
                    }
                    //jackpot start
                    else if (hit.transform.gameObject.name == "JackpotStartButton")
                    {
                        bclick1.Play();
                        DisableMenu(true);
                        // DisableMenu(true) locks the menu before the round starts.
                        jackpotScript.JackpotAddSkins(0);
                        // The button panel gives way to the starting view. JackpotConfirmButton
                        // brings the panel back.
                        jackpotScript.JackpotButtonPanel.SetActive(false);
                        jackpotScript.JackpotStarting.SetActive(true);
                    }
                    else if (hit.transform.gameObject.name == "CasesText")
                    {
                        // The cases tab hides every other page before the camera moves.
                        ContractTiles.SetActive(false);
                        ContractInventory.SetActive(false);
                        ContractMenu.SetActive(false);
                        FadeLeft.SetActive(false);
                        FadeRight.SetActive(false);
                        Page2.SetActive(false);
                        Coinflip.SetActive(false);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(false);
                        ShopBuy.SetActive(false);
                        Page4.SetActive(false);
                        GamblingMenu.SetActive(false);
                        ShopMenu.SetActive(false);
                        CollectionPage.SetActive(false);
                        RouletteMain.SetActive(false);
                        // Each icon renderer is switched off and on again.
                        for (int XiX = 0; XiX < itemsamount; XiX++)
                        {
                            itemIconPic[XiX].enabled = false;
                            itemIconPic[XiX].enabled = true;
                        }
                        bclick1.Play();
                        // Tab buttons move cameraa to the tab's position at z -10.
                        cameraa.transform.position = new Vector3(0, 0, -10);
                        // Header pointer x per tab: -0.128 cases, -0.0424 inventory, 0.0424
                        // contracts, 0.128 casino.
                        headerPointer.transform.DOLocalMoveX(-0.128f, 0.5f).SetEase(Ease.OutCubic);
                        Jackpot.SetActive(false);
                        // casesBackground stays on behind the cases tab.
                        casesBackground.SetActive(true);
                    }
                    else if (hit.transform.gameObject.name == "InventoryText")
                    {
                        ContractTiles.SetActive(false);
                        ContractInventory.SetActive(false);
                        ContractMenu.SetActive(false);
                        Coinflip.SetActive(false);
                        // The inventory page arrows are shown only on this tab.
                        FadeLeft.SetActive(true);
                        FadeRight.SetActive(true);
                        Page2.SetActive(true);
                        RefreshProfile();
                        bclick1.Play();
                        cameraa.transform.position = new Vector3(0, 10, -10);
                        headerPointer.transform.DOLocalMoveX(-0.0424f, 0.5f).SetEase(Ease.OutCubic);
                        // Any open filter dropdown is closed when the inventory opens.
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        // The inventory is redrawn with the current filters and page.
                        refreshInventory();
                        Jackpot.SetActive(false);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(false);
                        ShopBuy.SetActive(false);
                        casesBackground.SetActive(true);
                        RouletteMain.SetActive(false);
                        Page4.SetActive(false);
                        GamblingMenu.SetActive(false);
                        ShopMenu.SetActive(false);
                        CollectionPage.SetActive(false);
                        RouletteMain.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "ContractsText")
                    {
                        ContractTiles.SetActive(true);
                        ContractInventory.SetActive(true);
                        // The contract is reset the same way as by cButtonLeft before the tab is
                        // shown.
                        activateContract(false);
                        cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
                        contractSelectedItems.Clear();
                        conSorted.Clear();
                        refreshContract();
                        ConInvInfoText.SetActive(false);
                        // ContractMenu, the quality menu, is what the tab shows first.
                        ContractMenu.SetActive(true);
                        FadeLeft.SetActive(false);
                        FadeRight.SetActive(false);
                        Coinflip.SetActive(false);
                        Page2.SetActive(false);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(false);
                        ShopBuy.SetActive(false);
                        RouletteMain.SetActive(false);
                        Page4.SetActive(false);
                        GamblingMenu.SetActive(false);
                        ShopMenu.SetActive(false);
                        CollectionPage.SetActive(false);
                        RouletteMain.SetActive(false);
                        bclick1.Play();
                        cameraa.transform.position = new Vector3(0, 20, -10);
                        headerPointer.transform.DOLocalMoveX(0.0424f, 0.5f).SetEase(Ease.OutCubic);
                        // Both contract views are drawn after the reset.
                        refreshContract();
                        refreshConInventory();
                        Jackpot.SetActive(false);
                        casesBackground.SetActive(true);
                    }
                    else if (hit.transform.gameObject.name == "JackpotButton")
                    {
                        // casinoMode 1 lets the casino tab come back to the jackpot.
                        casinoMode = 1;
                        bclick1.Play();
                        cameraa.transform.position = new Vector3(0, -20, -9);
                        Jackpot.SetActive(true);
                        jackpotScript.JackpotStar.SetActive(true);
                        jackpotScript.JackpotBox.SetActive(true);
                        jackpotScript.JackpotChance.gameObject.SetActive(true);
                        // The jackpot opens with an empty pot list.
                        jackpotScript.JackpotList.Clear();
                        jackpotScript.UpdateList();
                        jackpotScript.UpdateButtons();
                        // casesBackground is hidden behind the jackpot screen.
                        casesBackground.SetActive(false);
                        JackpotTextMesh.text = "JACKPOT";
                        GamblingMenu.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipButton")
                    {
                        casinoMode = 2;
                        bclick1.Play();
                        // Coinflip is shown before the camera moves to the lobby at (0, -40).
                        Coinflip.SetActive(true);
                        Camera.main.transform.position = new Vector3(0, -40, -9);
                        JackpotTextMesh.text = "COINFLIP";
                        GamblingMenu.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "RouletteButton")
                    {
                        casinoMode = 3;
                        bclick1.Play();
                        RouletteMain.SetActive(true);
                        // RouletteRefresh2 redraws the roulette screen as it opens.
                        RouletteRefresh2();
                        Camera.main.transform.position = new Vector3(0, -50, -9);
                        JackpotTextMesh.text = "ROULETTE";
                        GamblingMenu.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "ShopButton")
                    {
                        casinoMode = 4;
                        bclick1.Play();
                        // The shop always opens on its Weapons tab.
                        WeaponsLabel.color = new Color32(255, 255, 255, 255);
                        SpecialLabel.color = new Color32(98, 98, 98, 255);
                        KnivesLabel.color = new Color32(98, 98, 98, 255);
                        ShopMenu.SetActive(true);
                        WeaponShop.SetActive(true);
                        SpecialShop.SetActive(false);
                        KnivesShop.SetActive(false);
                        Camera.main.transform.position = new Vector3(30, 10, -9);
                        JackpotTextMesh.text = "SHOP";
                        GamblingMenu.SetActive(false);
                        // ShopBlock and ShopBlockLevel are hidden whenever the shop or one of its
                        // tabs opens.
                        ShopBlock.SetActive(false);
                        ShopBlockLevel.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "CoinflipJackpotBackButton" ||
                        hit.transform.gameObject.name == "JackpotCoinflipButton" ||
                        hit.transform.gameObject.name == "RouletteBackButton" ||
                        hit.transform.gameObject.name == "ShopCasinoBack" ||
                        hit.transform.gameObject.name == "CollectionCasinoBack" ||
                        hit.transform.gameObject.name == "UpgrBackButton"
                        )
                    {
                        // Every casino sub-screen's back button ends here. All pages are hidden,
                        // the casino menu is shown and casinoMode goes back to 0.
                        bclick1.Play();
                        // Every contract, jackpot, coinflip, roulette, profile, shop, collection
                        // and upgrader page is hidden.
                        ContractTiles.SetActive(false);
                        ContractInventory.SetActive(false);
                        ContractMenu.SetActive(false);
                        FadeLeft.SetActive(false);
                        FadeRight.SetActive(false);
                        Jackpot.SetActive(false);
                        Coinflip.SetActive(false);
                        RouletteMain.SetActive(false);
                        Page2.SetActive(false);
                        Page4.SetActive(false);
                        // The casino menu is the only page switched on.
                        GamblingMenu.SetActive(true);
                        ShopMenu.SetActive(false);
                        CollectionPage.SetActive(false);
                        UpgraderPage.SetActive(false);
                        casesBackground.SetActive(true);
                        Camera.main.transform.position = new Vector3(20, 10, -9);
                        // casinoMode 0 makes the casino tab open the menu next time.
                        casinoMode = 0;
                        JackpotTextMesh.text = "CASINO";
                        // Flying gems left over from a roulette payout are hidden.
                        RouletteFlyingGems.gameObject.SetActive(false);
                    } else if (hit.transform.gameObject.name == "JackpotText")
                    {
                        bclick1.Play();
                        // The header pointer moves to the casino tab.
                        headerPointer.transform.DOLocalMoveX(0.128f, 0.5f).SetEase(Ease.OutCubic);
                        ContractTiles.SetActive(false);
                        ContractInventory.SetActive(false);
                        ContractMenu.SetActive(false);
                        FadeLeft.SetActive(false);
                        FadeRight.SetActive(false);
                        Jackpot.SetActive(false);
                        Coinflip.SetActive(false);
                        RouletteMain.SetActive(false);
                        Page2.SetActive(false);
                        Page4.SetActive(false);
                        GamblingMenu.SetActive(false);
                        // casesBackground is switched on here. Only the jackpot branch below hides
                        // it again.
                        casesBackground.SetActive(true);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(false);
                        ShopBuy.SetActive(false);
                        CollectionPage.SetActive(false);
                        // The casino tab reopens the screen recorded in casinoMode. Jackpot is
                        // reopened with an empty pot list and the upgrader is initialised again.
                        if (casinoMode==0)
                        {
                            // Mode 0 shows the casino menu.
                            Camera.main.transform.position = new Vector3(20, 10, -9);
                            GamblingMenu.SetActive(true);
                        }
                        // This is a separate if, but mode 0 matches none of the branches that
                        // follow.
                        if (casinoMode==1)
                        {
                            cameraa.transform.position = new Vector3(0, -20, -9);
                            headerPointer.transform.DOLocalMoveX(0.128f, 0.5f).SetEase(Ease.OutCubic);
                            Jackpot.SetActive(true);
                            jackpotScript.JackpotStar.SetActive(true);
                            jackpotScript.JackpotBox.SetActive(true);
                            jackpotScript.JackpotChance.gameObject.SetActive(true);
                            // As with JackpotButton, the pot list is emptied on return.
                            jackpotScript.JackpotList.Clear();
                            jackpotScript.UpdateList();
                            jackpotScript.UpdateButtons();
                            casesBackground.SetActive(false);
                        }
                        else if (casinoMode == 2)
                        {
                            Coinflip.SetActive(true);
                            Camera.main.transform.position = new Vector3(0, -40, -9);
                        }
                        else if (casinoMode == 3)
                        {
                            RouletteMain.SetActive(true);
                            RouletteRefresh2();
                            Camera.main.transform.position = new Vector3(0, -50, -9);
                        }else if (casinoMode == 4)
                        {
                            WeaponsLabel.color = new Color32(255, 255, 255, 255);
                            SpecialLabel.color = new Color32(98, 98, 98, 255);
                            KnivesLabel.color = new Color32(98, 98, 98, 255);
                            ShopMenu.SetActive(true);
                            WeaponShop.SetActive(true);
                            SpecialShop.SetActive(false);
                            KnivesShop.SetActive(false);
                            Camera.main.transform.position = new Vector3(30, 10, -9);
                            ShopBlock.SetActive(false);
                            ShopBlockLevel.SetActive(false);
                        }
                        else if (casinoMode == 5)
                        {
                            CollectionPage.SetActive(true);
                            Camera.main.transform.position = new Vector3(20, 0, -9);
                        }
                        else if (casinoMode == 6)
                        {
                            // The upgrader is reinitialised before its page is shown.
                            UpgraderInitialize();
                            UpgraderPage.SetActive(true);
                            Camera.main.transform.position = new Vector3(20, -10, -9);
                        }
                    }
                    //shop
                    else if (hit.transform.gameObject.name == "ChangeShopPageLeft")
                    {
                        bclick1.Play();
                        // ShopSkinPage is lowered, and RefreshShopSkin draws that page.
                        ShopSkinPage--;
                        RefreshShopSkin();
                    }
                    else if (hit.transform.gameObject.name == "ChangeShopPageRight")
                    {
                        bclick1.Play();
                        // ShopSkinPage is raised, and RefreshShopSkin draws that page.
                        ShopSkinPage++;
                        RefreshShopSkin();
                    }
                    else if (hit.transform.gameObject.name=="WeaponsLabel")
                    {
                        bclick1.Play();
                        // Weapons becomes the white label and the other two turn gray.
                        WeaponsLabel.color = new Color32(255, 255, 255, 255);
                        SpecialLabel.color = new Color32(98, 98, 98, 255);
                        KnivesLabel.color = new Color32(98, 98, 98, 255);
                        WeaponShop.SetActive(true);
                        SpecialShop.SetActive(false);
                        KnivesShop.SetActive(false);
                        ShopBlock.SetActive(false);
                        ShopBlockLevel.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "SpecialLabel")
                    {
                        bclick1.Play();
                        // Special becomes the white label.
                        WeaponsLabel.color = new Color32(98, 98, 98, 255);
                        SpecialLabel.color = new Color32(255, 255, 255, 255);
                        KnivesLabel.color = new Color32(98, 98, 98, 255);
                        WeaponShop.SetActive(false);
                        SpecialShop.SetActive(true);
                        KnivesShop.SetActive(false);
                        ShopBlock.SetActive(false);
                        ShopBlockLevel.SetActive(false);
                    }
                    else if (hit.transform.gameObject.name == "KnivesLabel")
                    {
                        bclick1.Play();
                        // Knives becomes the white label.
                        WeaponsLabel.color = new Color32(98, 98, 98, 255);
                        SpecialLabel.color = new Color32(98, 98, 98, 255);
                        KnivesLabel.color = new Color32(255, 255, 255, 255);
                        WeaponShop.SetActive(false);
                        SpecialShop.SetActive(false);
                        KnivesShop.SetActive(true);
                        ShopBlock.SetActive(false);
                        ShopBlockLevel.SetActive(false);
                    }
                    //BuyConfirm
                    else if (hit.transform.gameObject.name == "quality0")
                    {
                        // The ten quality buttons hand over a p_price index rather than a wear
                        // value. quality0..quality4 map to 4..0 (Factory New down to
                        // Battle-Scarred), and quality5..quality9 map to the StatTrak slots 9..5.
                        ShowBuyConfirm(currentShopBuySkin, 4);
                    }
                    else if (hit.transform.gameObject.name == "quality1")
                    {
                        // Example: quality1 is Minimal-Wear, worn 1, so the slot is 4 - 1 = 3.
                        ShowBuyConfirm(currentShopBuySkin, 3);
                    }
                    else if (hit.transform.gameObject.name == "quality2")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 2);
                    }
                    else if (hit.transform.gameObject.name == "quality3")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 1);
                    }
                    else if (hit.transform.gameObject.name == "quality4")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 0);
                    }
                    else if (hit.transform.gameObject.name == "quality5")
                    {
                        // quality5 is StatTrak Factory New, slot 5 + 4 - 0 = 9.
                        ShowBuyConfirm(currentShopBuySkin, 9);
                    }
                    else if (hit.transform.gameObject.name == "quality6")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 8);
                    }
                    else if (hit.transform.gameObject.name == "quality7")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 7);
                    }
                    else if (hit.transform.gameObject.name == "quality8")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 6);
                    }
                    else if (hit.transform.gameObject.name == "quality9")
                    {
                        ShowBuyConfirm(currentShopBuySkin, 5);
                    }
                    else if (hit.transform.gameObject.name == "BuyConfirmYes")
                    {
                        sell1.Play();
                        // The interstitial check runs before the purchase is applied.
                        adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
                        // Shop price in gems = dollar price × 16, truncated, with a floor of 50.
                        // Examples: $2.00 → 32 → raised to 50, $10.00 → 160. This runs before
                        // currentShopBuyQuality is turned into a wear value, because here it is
                        // still the p_price index.
                        int gemprice = (int)(pricez.PricesDatabase[currentShopBuySkin].p_price[currentShopBuyQuality] * 16);
                        if (gemprice < 50)
                        {
                            gemprice = 50;
                        }
                        // The price is taken from the balance straight away.
                        sScript.p_currentGem -= gemprice;
                        // Set to true below when the chosen slot lies in the StatTrak half.
                        bool statTrack = false;
                        // Turns the p_price index back into a wear value. Indexes 5..9 are
                        // StatTrak and drop by 5, then 4↔0 and 3↔1 swap while 2 stays, which
                        // amounts to wear = 4 - index. Example: index 8 → StatTrak, 3 → wear 1
                        // (Minimal-Wear). After this the field holds a wear value, not a price
                        // index.
                        if (currentShopBuyQuality>=5)
                        {
                            statTrack = true;
                            currentShopBuyQuality -= 5;
                        }
                        if (currentShopBuyQuality==4)
                        {
                            currentShopBuyQuality = 0;
                        } else if (currentShopBuyQuality == 3)
                        {
                            currentShopBuyQuality = 1;
                        }
                        else if (currentShopBuyQuality == 1)
                        {
                            currentShopBuyQuality = 3;
                        } else if (currentShopBuyQuality == 0)
                        {
                            currentShopBuyQuality = 4;
                        }
                        // The buy screen's balance label shows the new balance.
                        ShopBuySkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
                        // Assigns rather than adds: 50 points per quality step of the bought item,
                        // e.g. 200 for quality 4.
                        sScript.p_shopXP = itemz.WeaponsDatabase[currentShopBuySkin].quality * 50;
                        // The wear now held in currentShopBuyQuality becomes the entry's worn
                        // value.
                        AddSkin(new saveInfo(sScript.openedCases, currentShopBuySkin, itemz.WeaponsDatabase[currentShopBuySkin].quality, currentShopBuyQuality, statTrack));
                        // The purchase, the balance and the shop XP are written together.
                        sScript.Save();

                        WeaponsLabel.color = new Color32(255, 255, 255, 255);
                        SpecialLabel.color = new Color32(98, 98, 98, 255);
                        KnivesLabel.color = new Color32(98, 98, 98, 255);
                        // After buying, the confirm and item screens close and the shop returns to
                        // its Weapons tab at (30, 10), not to the item list.
                        BuyConfirm.SetActive(false);
                        ShopBuy.SetActive(false);
                        ShopMenu.SetActive(true);
                        WeaponShop.SetActive(true);
                        SpecialShop.SetActive(false);
                        KnivesShop.SetActive(false);
                        Camera.main.transform.position = new Vector3(30, 10, -9);
                        ShopBlock.SetActive(false);
                        ShopBlockLevel.SetActive(false);

                    }
                    else if (hit.transform.gameObject.name == "BuyConfirmNo")
                    {
                        bclick1.Play();
                        // Declining closes the confirm and redraws the item screen for the same
                        // skin.
                        BuyConfirm.SetActive(false);
                        RefreshShopBuy(currentShopBuySkin);
                        // -1 means no quality is chosen.
                        currentShopBuyQuality = -1;
                    }
                    //cases
                    else if (hit.transform.gameObject.name=="shopcase1")
                    {
                        // A case's shop list is every item with that crate number, highest quality
                        // first. ShopSkinPage goes back to 0 so the new list starts at its first
                        // page.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 0
                                     orderby weapons.quality descending
                                     select weapons.id;
                        // ToList runs the query once, and ShopItemList holds item ids, not Weapon
                        // objects. OrderBy is stable, so items of equal quality keep their id
                        // order.
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        // RefreshShopSkin draws page 0 of the new list.
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Weapon Case 1";
                        // Camera to the shop list at (40, 10).
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase2")
                    {
                        // Filters on crate 5, the number case2 passes to refreshCases, so the shop
                        // lists the same items that case drops. shopcase1 likewise matches case1's
                        // crate 0.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 5
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "eSports Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase3")
                    {
                        // Crate 1, as passed to refreshCases by case3.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 1
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Weapon Case 2";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase4")
                    {
                        // Crate 10, the number case4 hands to refreshCases.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 10
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Bravo Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase5")
                    {
                        // Crate 14, matching case5.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 14
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Winter Offensive Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase6")
                    {
                        // Crate 6, matching case6.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 6
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "eSports Winter Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase7")
                    {
                        // Crate 2, matching case7.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 2
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Weapon Case 3";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase8")
                    {
                        // Crate 12, the number case8 hands to refreshCases.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 12
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Phoenix Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase9")
                    {
                        // Crate 9, matching case9.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 9
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Huntsman Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase10")
                    {
                        // Crate 11, matching case10.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 11
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Breakout Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase11")
                    {
                        // Crate 7, matching case11.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 7
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "eSports Summer Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase12")
                    {
                        // Crate 13, matching case12.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 13
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Vanguard Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase13")
                    {
                        // Crate 3, matching case13.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 3
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Chroma Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase14")
                    {
                        // Crate 4, matching case14.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 4
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Chroma 2";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase15")
                    {
                        // Crate 8, matching case15.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 8
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Falchion Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase16")
                    {
                        // Crate 22, matching case16.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 22
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Shadow Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase17")
                    {
                        // Crate 24, matching case17.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 24
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Revolver Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase18")
                    {
                        // Crate 31, matching case18.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 31
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Operation Wildfire Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase19")
                    {
                        // Crate 32, matching case19.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 32
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Chroma 3 Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase20")
                    {
                        // Crate 33, matching case20.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 33
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Gamma Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase21")
                    {
                        // Crate 34, matching case21.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 34
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Gamma 2 Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase22")
                    {
                        // Crate 37, matching case22.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 37
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Glove Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase23")
                    {
                        // Crate 38, matching case23.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 38
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Spectrum Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase24")
                    {
                        // Crate 39, matching case24.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 39
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Hydra Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopcase25")
                    {
                        // Crate 40, matching case25.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 40
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Spectrum 2 Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    //souvenirs
                    else if (hit.transform.gameObject.name == "shopsouvenir1")
                    {
                        // Souvenir lists filter on the numbers the souvenir case buttons pass to
                        // refreshCases. Here it is 15, as passed by souvenir1.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 15
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Dust 2";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir2")
                    {
                        // Crate 16, matching souvenir2.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 16
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Inferno";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir3")
                    {
                        // Crate 17, matching souvenir3.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 17
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Nuke";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir4")
                    {
                        // Crate 18, matching souvenir4.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 18
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Mirage";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir5")
                    {
                        // Crate 19, matching souvenir5.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 19
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Cache";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir6")
                    {
                        // Crate 20, matching souvenir6.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 20
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Overpass";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir7")
                    {
                        // Crate 21, matching souvenir7.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 21
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Cobblestone";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopsouvenir8")
                    {
                        // Crate 41, matching souvenir8.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 41
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Souvenir Cobblestone";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    //special
                    else if (hit.transform.gameObject.name == "shopspec1")
                    {
                        // Crate 23, the number spec1 hands to refreshCases.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 23
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Gods and Monsters";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopspec2")
                    {
                        // Crate 30, matching spec2.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 30
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Huntsman (Old) Case";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopspec3")
                    {
                        // Crate 35, matching spec3.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 35
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "The Rising Sun";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "shopspec4")
                    {
                        // Crate 36, matching spec4.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.crate == 36
                                     orderby weapons.quality descending
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "The Chop Shop";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    //knifes
                    else if (hit.transform.gameObject.name == "knifeshop1")
                    {
                        // "M9 Bayonet |" also contains "Bayonet |", so it is excluded here to keep
                        // M9 knives out of this list. knifeshop9 lists them on their own. Knife
                        // lists are sorted by name.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Bayonet |") && !weapons.name.Contains("M9 Bayonet |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Bayonet Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop2")
                    {
                        // Knife lists keep only quality-6 items whose name contains the knife
                        // prefix, sorted by full name with the default, culture-aware string
                        // comparison.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Bowie |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Bowie Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop3")
                    {
                        // Same rule with the "Butterfly |" prefix.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Butterfly |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Butterfly Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop4")
                    {
                        // Same rule with "Falchion |". The quality-6 filter keeps the knife apart
                        // from other items that share the word.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Falchion |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Falchion Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop5")
                    {
                        // Ids 770–775 are left out even when the name matches.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Flip Knife |") && (weapons.id < 770 || weapons.id > 775)
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Flip Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop6")
                    {
                        // Same rule with "Gut Knife |".
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Gut Knife |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Gut Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop7")
                    {
                        // Same rule with "Huntsman |".
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Huntsman |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Huntsman Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop8")
                    {
                        // Same rule with "Karambit |".
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("Karambit |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Karambit Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop9")
                    {
                        // These are the items knifeshop1 leaves out.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("M9 Bayonet |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "M9 Bayonet Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }
                    else if (hit.transform.gameObject.name == "knifeshop10")
                    {
                        // Matches the short name "S. Daggers |" in the item data, while the
                        // heading spells it out.
                        var resSet = from weapons in itemz.WeaponsDatabase
                                     where
                                     weapons.quality == 6 && weapons.name.Contains("S. Daggers |")
                                     orderby weapons.name
                                     select weapons.id;
                        ShopItemList = resSet.ToList();
                        ShopSkinPage = 0;
                        RefreshShopSkin();
                        ShopSkinCollectionText.text = "Shadow Daggers Knives";
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                        ShopMenu.SetActive(false);
                        ShopSkin.SetActive(true);
                        bclick1.Play();
                    }

                    else if (hit.transform.gameObject.name == "ShopBuyBackButton")
                    {
                        bclick1.Play();
                        // The list is redrawn before it is shown again.
                        RefreshShopSkin();
                        ShopBuy.SetActive(false);
                        ShopSkin.SetActive(true);
                        Camera.main.transform.position = new Vector3(40, 10, -9);
                    }
                    else if (hit.transform.gameObject.name == "ShopBackButton")
                    {
                        bclick1.Play();
                        // Back to the shop menu at (30, 10).
                        ShopMenu.SetActive(true);
                        ShopSkin.SetActive(false);
                        Camera.main.transform.position = new Vector3(30, 10, -9);
                    }
                    else if (hit.transform.gameObject.tag == "shopTile")
                    {
                        bclick1.Play();
                        // Tapping a listed skin swaps the list for the buy screen, with no confirm
                        // open.
                        ShopSkin.SetActive(false);
                        ShopBuy.SetActive(true);
                        BuyConfirm.SetActive(false);
                        // Shop tiles are named with the item id, which is passed straight to
                        // RefreshShopBuy.
                        int id = Int32.Parse(hit.transform.gameObject.name);
                        // Camera to the buy screen at (50, 10).
                        Camera.main.transform.position = new Vector3(50, 10, -9);
                        RefreshShopBuy(id);
                    }

                    else if (hit.transform.gameObject.name == "selectCaseCaseIcon")
                    {
                        // The highlight's tweens are killed before it is hidden, so they don't
                        // keep running on the inactive object.
                        selectCaseIconHighlight.DOKill(false);
                        selectCaseIconHighlight.gameObject.SetActive(false);
                        bclick1.Play();
                        // The fade object is activated before its fade-out starts.
                        fade.gameObject.SetActive(true);
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                    }
                    else if (hit.transform.gameObject.name=="fade" || hit.transform.gameObject.name=="fadeX")
                    {
                        bclick1.Play();
                        // Tapping the fade or its X runs the same fade-out.
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();

                    }

                    else if (hit.transform.gameObject.name == "JackpotBackgroundCollider")
                    {
                        bclick1.Play();
                        // Shows 16 entries per page. Tapping moves to the next page while entries
                        // remain and wraps to 0 after the last. Example with 40 entries: page 0 →
                        // 1 (16 < 40), 1 → 2 (32 < 40), 2 → 0 (48 ≥ 40).
                        if ((1 + jackpotScript.JackpotListPage) * 16 < jackpotScript.JackpotList.Count)
                        {
                            jackpotScript.JackpotListPage++;
                        } else
                        {
                            jackpotScript.JackpotListPage = 0;
                        }
                        // The pot list is redrawn on the new page.
                        jackpotScript.UpdateList();
                    }

                    else if (hit.transform.gameObject.name == "startButton")
                    {
                        bclick1.Play();
                        // The same button does two jobs. While spinning is false it starts a spin
                        // and relabels itself "Confirm". Once spinning is true it closes the
                        // result and returns to case selection. spinning is only cleared in the
                        // second branch, so it stays true after the strip has stopped and until
                        // the player confirms.
                        if (spinning == false)
                        {
                            // DisableJackpot(true) runs first, and DisableJackpot(false) in the
                            // confirm branch undoes it.
                            DisableJackpot(true);
                            // Every spin collider is switched off for the spin.
                            for (int i = 0; i < spincolliders.Length; i++)
                            {
                                spincolliders[i].enabled = false;
                            }
                            // crateopen1 is the case-open sound.
                            crateopen1.Play();
                            // The label and its shadow both switch to "Confirm".
                            startButtonText.GetComponent<TextMesh>().text = "Confirm";
                            startButtonTextShadow.GetComponent<TextMesh>().text = "Confirm";
                            // The per-case counter is indexed by SelectedCase, which only the
                            // regular "caseN" buttons set, to 0..24. Special and souvenir buttons
                            // set it to -1 and raise their own totals instead, so s_totalOpened is
                            // never indexed with -1.
                            if (CaseType == 0 && SelectedCase >= 0)
                            {
                                sScript.s_totalOpened[SelectedCase]++;
                                sScript.s_totalCase++;
                            }
                            else if (CaseType == 1)
                            {
                                sScript.s_totalSpecial++;
                            }
                            else if (CaseType == 2)
                            {
                                sScript.s_totalSouvenir++;
                            }
                            // The spin-sound block in Update refreshes tile visibility only once
                            // nextCheck goes above 5. Starting at 10 makes the first frame of the
                            // spin do that pass straight away instead of after six frames.
                            nextCheck = 10;
                            // containerInfo is shown during the spin.
                            containerInfo.SetActive(true);
                            // The strip is reset to its start position before the tiles are
                            // rolled. At x = -2.49 the tick formula in Update gives (int)((-2.49 +
                            // 0.830) / 1.742469213) = (int)(-0.95) = 0, so counting starts from a
                            // known tile index.
                            dropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);
                            // Every child of dropStrip is one tile and gets its own roll.
                            foreach (Transform child in dropStrip.transform)
                            {
                                // qualityIds is built for each tile from the entries of list that
                                // have the rolled quality.
                                List<int> qualityIds = new List<int>();
                                // Each tile on the strip gets its own roll from 0 to 99999, so
                                // chances[] is read as parts per 100000. The else-if ladder
                                // compares the roll against running sums: chances[0], then
                                // chances[0]+chances[1], and so on, so each entry is the width of
                                // one quality band. For a regular case (0, 0, 77200, 17500, 3300,
                                // 1500, 500), a roll of 80000 fails the first three bounds (0, 0,
                                // 77200) and falls under 94700, so it picks quality 3. The seven
                                // entries must add up to exactly 100000. If they add up to less, a
                                // high roll matches no branch and the tile keeps whatever icon and
                                // name it had from the previous spin.
                                int rnd = UnityEngine.Random.Range(0, 100000);
                                if (rnd < chances[0])
                                {
                                    // Scans the whole of list for quality-0 items. Each branch
                                    // below does the same for its own quality.
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 0)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    // Range(0, Count) on ints has an exclusive upper bound, so j
                                    // runs from 0 to Count-1. Any quality with a non-zero share in
                                    // chances[] needs at least one entry of that quality in list.
                                    // Otherwise qualityIds is empty, Range returns 0 and qualityIds[0]
                                    // throws. The same holds for every branch of this ladder.
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    // The tile's object name is replaced with the rolled item id,
                                    // so later code can read the drawn item back from the name.
                                    // The check for "740" below depends on this.
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                } else if (rnd < (chances[0] + chances[1]))
                                {
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 1)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                }
                                else if (rnd < (chances[0] + chances[1] + chances[2]))
                                {
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 2)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                }
                                else if (rnd < (chances[0] + chances[1] + chances[2] + chances[3]))
                                {
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 3)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                }
                                else if (rnd < (chances[0] + chances[1] + chances[2] + chances[3] + chances[4]))
                                {
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 4)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                }
                                else if (rnd < (chances[0] + chances[1] + chances[2] + chances[3] + chances[4] + chances[5]))
                                {
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 5)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                }
                                else if (rnd < (chances[0] + chances[1] + chances[2] + chances[3] + chances[4] + chances[5] + chances[6]))
                                {
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        if (list[i].quality == 6)
                                        {
                                            qualityIds.Add(list[i].id);
                                        }
                                    }
                                    int j = UnityEngine.Random.Range(0, qualityIds.Count);
                                    setItemIcon(child.gameObject, qualityIds[j]);
                                    child.gameObject.name = qualityIds[j].ToString();
                                    qualityIds.Clear();
                                }
                                // Each tile has its own 85-in-1000 (8.5%) chance to be labelled
                                // StatTrak. Item id 740 never gets the label. The id is compared
                                // as a string because the name was set from the id just above.
                                int rnd2 = UnityEngine.Random.Range(0, 1000);
                                if ((rnd2 < 85) && (child.name != "740"))
                                {
                                    // Which crate numbers allow StatTrak at all. Numbers below 15
                                    // qualify, and so do numbers above 21 except 23, 35, 36 and
                                    // 41. The excluded values are the ones the souvenir buttons
                                    // (15–21, 41) and the spec1, spec3 and spec4 buttons (23, 35,
                                    // 36) pass to refreshCases. spec2 passes 30, so it keeps the
                                    // roll.
                                    if ((currentCase < 15) || ((currentCase > 21) && (currentCase != 23) && (currentCase != 35) && (currentCase != 36) && (currentCase != 41)))
                                    {
                                        foreach (Transform child2 in child.transform)
                                        {
                                            if (child2.name == "itemName")
                                            {
                                                // Only the visible label and its shadow get the
                                                // prefix. The tile name keeps the plain item id.
                                                string stattrakName = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                                                child2.GetComponent<TextMesh>().text = stattrakName;
                                            }
                                            else if (child2.name == "itemNameShadow")
                                            {
                                                string stattrakName = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                                                child2.GetComponent<TextMesh>().text = stattrakName;
                                            }
                                        }
                                    }
                                }
                            }
                            // The start button is grayed for the spin.
                            startButtonGray.GetComponent<ButtonFader>().EnableGray(true);
                            // The case picker gives way to the spin wheel.
                            selectCase.gameObject.SetActive(false);
                            spinWheel.gameObject.SetActive(true);
                            caseInfoText.SetActive(false);
                            // The strip ends somewhere between -28.91 and -30.03 along x, so the
                            // stopping point within the winning tile changes from spin to spin.
                            // The move lasts 9 s with an OutCubic ease, and spinFinish runs only
                            // when it has fully ended.
                            dropStrip.transform.DOLocalMoveX(UnityEngine.Random.Range(-28.91f, -30.03f), 9, false).SetEase(Ease.OutCubic).OnComplete(() =>
                            {
                                spinFinish();
                            });
                            // Set after the tween is built. The tick and visibility block in
                            // inputz picks it up from the next frame.
                            spinning = true;
                        }
                        else
                        {
                            // Confirm undoes the spin state: the jackpot is re-enabled, the win
                            // screen and seals are hidden and the label goes back to "Open Case".
                            DisableJackpot(false);
                            winScreen.SetActive(false);
                            smallSeal.SetActive(false);
                            bigSeal.SetActive(false);
                            startButtonText.GetComponent<TextMesh>().text = "Open Case";
                            startButtonTextShadow.GetComponent<TextMesh>().text = "Open Case";
                            // The case picker comes back and the wheel is hidden.
                            selectCase.gameObject.SetActive(true);
                            spinWheel.gameObject.SetActive(false);
                            caseInfoText.SetActive(true);

                            // spinning is cleared before refreshInventory so the tick and
                            // visibility code in Update stops touching the strip from the next
                            // frame on.
                            spinning = false;
                            // The inventory is redrawn after the spin.
                            refreshInventory();
                            // Each icon renderer is switched off and on again, as on the CasesText tab.
                            for (int XX = 0; XX < itemsamount; XX++)
                            {
                                itemIconPic[XX].enabled = false;
                                itemIconPic[XX].enabled = true;
                            }
                            // The interstitial check runs once the result has been closed.
                            adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
                        }
                        

                        
                    }
                    else if (hit.transform.gameObject.name == "FilterQualityMain")
                    {
                        bclick1.Play();
                        // Only one of the three filter dropdowns is open at a time. FilterOpened
                        // records which one (0 special, 1 type, 2 rarity) so the option buttons
                        // know which slot to write.
                        if (FilterQuality.activeSelf)
                        {
                            // A second tap on the open dropdown closes it.
                            FilterQuality.SetActive(false);
                        } else
                        {
                            FilterQuality.SetActive(true);
                            FilterQuality1.SetActive(false);
                            FilterQuality2.SetActive(false);
                            // 0 marks the special dropdown as the open one.
                            FilterOpened = 0;
                        }
                    }
                    else if (hit.transform.gameObject.name == "FilterQualityMain1")
                    {
                        bclick1.Play();
                        if (FilterQuality1.activeSelf)
                        {
                            FilterQuality1.SetActive(false);
                        }
                        else
                        {
                            FilterQuality.SetActive(false);
                            FilterQuality1.SetActive(true);
                            FilterQuality2.SetActive(false);
                            // 1 marks the type dropdown as the open one.
                            FilterOpened = 1;
                        }
                    }
                    else if (hit.transform.gameObject.name == "FilterQualityMain2")
                    {
                        bclick1.Play();
                        if (FilterQuality2.activeSelf)
                        {
                            FilterQuality2.SetActive(false);
                        }
                        else
                        {
                            FilterQuality.SetActive(false);
                            FilterQuality1.SetActive(false);
                            FilterQuality2.SetActive(true);
                            // 2 marks the rarity dropdown as the open one.
                            FilterOpened = 2;
                        }
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality1")
                    {
                        bclick1.Play();
                        // Option N stores N-1 in FilterData for the open dropdown, and 0 resets
                        // its label to the category name. Type values 1..7 follow the type numbers
                        // used in the details panel (1 Pistol … 7 Knife). Rarity values 1..7 are
                        // quality + 1 (White = quality 0 … Gold = quality 6). The special dropdown
                        // only has labels for 0..2.
                        FilterData[FilterOpened] = 0;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 0)
                        {
                            // The label goes back to the category name of the open dropdown.
                            FilterText.text = "Special";
                        }
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Type";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Rarity";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality2")
                    {
                        bclick1.Play();
                        // Value 1 means StatTrak only, Pistols (type 1) or White (quality 0),
                        // depending on the dropdown.
                        FilterData[FilterOpened] = 1;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 0)
                        {
                            FilterText.text = "Stattraks";
                        }
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Pistols";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "White";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality3")
                    {
                        bclick1.Play();
                        // Value 2 means non-StatTrak, Rifles (type 2) or Light Blue (quality 1).
                        FilterData[FilterOpened] = 2;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 0)
                        {
                            FilterText.text = "Non-Stattraks";
                        }
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Rifles";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Light Blue";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality4")
                    {
                        bclick1.Play();
                        // Value 3 means Sniper Rifles (type 3) or Blue (quality 2).
                        FilterData[FilterOpened] = 3;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Sniper Rifles";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Blue";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality5")
                    {
                        bclick1.Play();
                        // Value 4 means SMGs (type 4, Submachine gun) or Purple (quality 3).
                        FilterData[FilterOpened] = 4;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "SMGs";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Purple";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality6")
                    {
                        bclick1.Play();
                        // Value 5 means Shotguns (type 5) or Pink (quality 4).
                        FilterData[FilterOpened] = 5;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Shotguns";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Pink";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality7")
                    {
                        bclick1.Play();
                        // Value 6 means Machineguns (type 6) or Red (quality 5).
                        FilterData[FilterOpened] = 6;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Machineguns";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Red";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "FilterQuality8")
                    {
                        bclick1.Play();
                        // Value 7 means Knives (type 7) or Gold (quality 6).
                        FilterData[FilterOpened] = 7;
                        FilterQuality.SetActive(false);
                        FilterQuality1.SetActive(false);
                        FilterQuality2.SetActive(false);
                        if (FilterOpened == 1)
                        {
                            FilterText1.text = "Knives";
                        }
                        if (FilterOpened == 2)
                        {
                            FilterText2.text = "Gold";
                        }
                        refreshInventory();
                    }
                    else if (hit.transform.gameObject.name == "case1")
                    {
                        // Each case button runs the same steps: fade out, enable the start button,
                        // set the case and key icons and the drop chances, then load the case with
                        // refreshCases and reset the case info.
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        // The start button is ungrayed once a case has been picked.
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        // caseicon and keyicon are drawn through setItemIcon with fixed item ids.
                        setItemIcon(caseicon, 288);
                        setItemIcon(keyicon, 310);
                        // Every regular case uses the same split: 0, 0, 77.2%, 17.5%, 3.3%, 1.5%
                        // and 0.5% for qualities 0 to 6, which adds up to 100000. Cases only ever
                        // roll quality 2 and above. spec2 moves 100 parts from quality 6 to
                        // quality 5 (1600 and 400).
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        // Crate 0. The second argument differs between cases and is passed on as
                        // it is.
                        refreshCases(0, 1);
                        crateselect1.Play();
                        // The picker star and the welcome screen are hidden once a case is chosen.
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        // Deactivating and reactivating caseInfoText re-runs the
                        // OnDisable/OnEnable of its components, so whatever they do on enable runs
                        // again for the newly chosen case.
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // SelectedCase is the index into s_totalOpened (0..24 for case1..case25).
                        // CaseType 0 marks a regular case for the counters in the startButton
                        // handler.
                        SelectedCase = 0;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case2")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 289);
                        setItemIcon(keyicon, 311);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        // Crate 5 is below 15, so its tiles can roll the StatTrak label.
                        refreshCases(5, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Opening this case counts into s_totalOpened[1], shown in stats row
                        // t_CasesText[5].
                        SelectedCase = 1;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case3")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 290);
                        setItemIcon(keyicon, 310);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(1, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[2], stats row 6.
                        SelectedCase = 2;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case4")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 291);
                        setItemIcon(keyicon, 310);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(10, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[3], stats row 7.
                        SelectedCase = 3;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case5")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 292);
                        setItemIcon(keyicon, 312);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(14, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[4], stats row 8.
                        SelectedCase = 4;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case6")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 293);
                        setItemIcon(keyicon, 311);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(6, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[5], stats row 9.
                        SelectedCase = 5;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case7")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 294);
                        setItemIcon(keyicon, 310);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(2, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[6], stats row 10.
                        SelectedCase = 6;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case8")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 295);
                        setItemIcon(keyicon, 313);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(12, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[7], stats row 11.
                        SelectedCase = 7;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case9")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 296);
                        setItemIcon(keyicon, 314);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(9, 4);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[8], stats row 12.
                        SelectedCase = 8;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case10")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 297);
                        setItemIcon(keyicon, 315);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(11, 2);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[9], stats row 13.
                        SelectedCase = 9;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case11")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 298);
                        setItemIcon(keyicon, 311);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(7, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[10], stats row 14.
                        SelectedCase = 10;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case12")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 299);
                        setItemIcon(keyicon, 316);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(13, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[11], stats row 15.
                        SelectedCase = 11;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case13")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 300);
                        setItemIcon(keyicon, 317);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(3, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[12], stats row 16.
                        SelectedCase = 12;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case14")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 301);
                        setItemIcon(keyicon, 318);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(4, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[13], stats row 17.
                        SelectedCase = 13;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case15")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 302);
                        setItemIcon(keyicon, 319);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(8, 3);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[14], stats row 18.
                        SelectedCase = 14;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case16")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 459);
                        setItemIcon(keyicon, 460);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        // Crate 22 is above 21 and not excluded, so StatTrak labels can roll.
                        refreshCases(22, 5);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[15], stats row 19.
                        SelectedCase = 15;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case17")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 522);
                        setItemIcon(keyicon, 523);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(24, 1);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[16], stats row 20.
                        SelectedCase = 16;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case18")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 570);
                        setItemIcon(keyicon, 571);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        // Crate 31 also keeps the StatTrak roll.
                        refreshCases(31, 6);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[17], stats row 21.
                        SelectedCase = 17;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case19")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 590);
                        setItemIcon(keyicon, 591);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(32, 7);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[18], stats row 22.
                        SelectedCase = 18;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case20")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 593);
                        setItemIcon(keyicon, 594);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(33, 8);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[19], stats row 23.
                        SelectedCase = 19;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case21")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 660);
                        setItemIcon(keyicon, 661);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(34, 8);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[20], stats row 24.
                        SelectedCase = 20;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case22")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 714);
                        setItemIcon(keyicon, 715);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(37, 9);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[21], stats row 25.
                        SelectedCase = 21;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case23")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 788);
                        setItemIcon(keyicon, 789);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        // Crate 38, another number above 21 that keeps the StatTrak roll.
                        refreshCases(38, 10);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[22], stats row 26.
                        SelectedCase = 22;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case24")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 808);
                        setItemIcon(keyicon, 809);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(39, 9);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[23], stats row 27.
                        SelectedCase = 23;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "case25")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 827);
                        setItemIcon(keyicon, 828);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        chances[5] = 1500;
                        chances[6] = 500;
                        refreshCases(40, 10);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // Counts into s_totalOpened[24], stats row 28, the last index any case
                        // button sets.
                        SelectedCase = 24;
                        CaseType = 0;
                    }
                    else if (hit.transform.gameObject.name == "spec1")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 524);
                        setItemIcon(keyicon, 320);
                        // chances[6] is not written here, so it still holds whatever the last
                        // selected case left in it. The six values set here already add up to
                        // 100000 (65250+16700+10000+5550+2000+500), and the roll never reaches
                        // 100000, so the quality-6 branch is never taken and the stale value has
                        // no effect. The same holds for spec3, spec4 and all souvenir buttons,
                        // whose six values also add up to 100000.
                        chances[0] = 65250;
                        chances[1] = 16700;
                        chances[2] = 10000;
                        chances[3] = 5550;
                        chances[4] = 2000;
                        chances[5] = 500;
                        // Crate 23 is on the StatTrak exclusion list, so no tile here gets the
                        // label.
                        refreshCases(23, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        // -1 leaves s_totalOpened untouched, and CaseType 1 counts the opening
                        // into s_totalSpecial.
                        SelectedCase = -1;
                        CaseType = 1;
                    }
                    else if (hit.transform.gameObject.name == "spec2")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(caseicon, 540);
                        setItemIcon(keyicon, 314);
                        chances[0] = 0;
                        chances[1] = 0;
                        chances[2] = 77200;
                        chances[3] = 17500;
                        chances[4] = 3300;
                        // 1600 + 400 replace 1500 + 500, so the total stays at 100000.
                        chances[5] = 1600;
                        chances[6] = 400;
                        // Crate 30 is not on the StatTrak exclusion list, so tiles here can still
                        // be labelled StatTrak.
                        refreshCases(30, 4);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        // Counted as a special case, like spec1.
                        CaseType = 1;
                    }
                    else if (hit.transform.gameObject.name == "spec3")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 678);
                        // The sum is 40000 + 25000 + 18000 + 13500 + 2600 + 900 = 100000. Quality
                        // 0 alone covers rolls 0 to 39999.
                        chances[0] = 40000;
                        chances[1] = 25000;
                        chances[2] = 18000;
                        chances[3] = 13500;
                        chances[4] = 2600;
                        chances[5] = 900;
                        // Crate 35 is excluded from the StatTrak roll.
                        refreshCases(35, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 1;
                    }
                    else if (hit.transform.gameObject.name == "spec4")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 696);
                        // The sum is 65250 + 16700 + 10500 + 5550 + 2000 = 100000.
                        chances[0] = 65250;
                        chances[1] = 16700;
                        chances[2] = 10500;
                        chances[3] = 5550;
                        chances[4] = 2000;
                        // With chances[5] at 0 its band is empty, so quality 5 can't drop from
                        // this case.
                        chances[5] = 0;
                        refreshCases(36, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 1;
                    }
                    else if (hit.transform.gameObject.name == "souvenir1")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 303);
                        // The sum is 39500 + 31000 + 16000 + 11000 + 2500 = 100000, so qualities 0
                        // to 4 can drop.
                        chances[0] = 39500;
                        chances[1] = 31000;
                        chances[2] = 16000;
                        chances[3] = 11000;
                        chances[4] = 2500;
                        chances[5] = 0;
                        refreshCases(15, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        // CaseType 2 counts the opening into s_totalSouvenir.
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir2")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 304);
                        // Only qualities 0 to 2 can drop here (80%, 13%, 7%). The zeros keep the
                        // higher bands empty, and since the first three values already reach
                        // 100000, the higher bands would never be reached anyway.
                        chances[0] = 80000;
                        chances[1] = 13000;
                        chances[2] = 7000;
                        chances[3] = 0;
                        chances[4] = 0;
                        chances[5] = 0;
                        refreshCases(16, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir3")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 305);
                        // The sum is 75000 + 13000 + 7000 + 5000 = 100000, with qualities 0 to 3
                        // only.
                        chances[0] = 75000;
                        chances[1] = 13000;
                        chances[2] = 7000;
                        chances[3] = 5000;
                        chances[4] = 0;
                        chances[5] = 0;
                        refreshCases(17, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir4")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 306);
                        // Same table as souvenir3.
                        chances[0] = 75000;
                        chances[1] = 13000;
                        chances[2] = 7000;
                        chances[3] = 5000;
                        chances[4] = 0;
                        chances[5] = 0;
                        refreshCases(18, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir5")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 307);
                        // Quality 0 is set to zero, so this crate starts at quality 1 (85.5%, 9%,
                        // 5.5%). souvenir8 uses the same table.
                        chances[0] = 0;
                        chances[1] = 85500;
                        chances[2] = 9000;
                        chances[3] = 5500;
                        chances[4] = 0;
                        chances[5] = 0;
                        refreshCases(19, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir6")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 308);
                        // The sum is 75000 + 11000 + 7000 + 5000 + 2000 = 100000, up to quality 4.
                        chances[0] = 75000;
                        chances[1] = 11000;
                        chances[2] = 7000;
                        chances[3] = 5000;
                        chances[4] = 2000;
                        chances[5] = 0;
                        refreshCases(20, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir7")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 309);
                        // The sum is 75200 + 11000 + 7000 + 4500 + 2000 + 300 = 100000. This is
                        // the only souvenir table with a share for quality 5.
                        chances[0] = 75200;
                        chances[1] = 11000;
                        chances[2] = 7000;
                        chances[3] = 4500;
                        chances[4] = 2000;
                        chances[5] = 300;
                        refreshCases(21, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }
                    else if (hit.transform.gameObject.name == "souvenir8")
                    {
                        fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
                        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
                        setItemIcon(keyicon, 320);
                        setItemIcon(caseicon, 836);
                        chances[0] = 0;
                        chances[1] = 85500;
                        chances[2] = 9000;
                        chances[3] = 5500;
                        chances[4] = 0;
                        chances[5] = 0;
                        // Crate 41 is also excluded from the StatTrak roll.
                        refreshCases(41, 0);
                        crateselect1.Play();
                        selectCaseStar.SetActive(false);
                        WelcomeScreen.SetActive(false);
                        caseInfoText.SetActive(false);
                        caseInfoText.SetActive(true);
                        SelectedCase = -1;
                        CaseType = 2;
                    }

                }

            }

        }
	}
}
