/*
 * Drives a menu-based skin game: it sets up scene references, sounds, sprites and six coinflip
 * offers when the scene starts, then serves the roulette, shop and inventory screens from shared
 * state in sScript, mainly the gem balance and the saved skin list. A roulette round runs in a
 * fixed order. RouletteRefresh2 keeps the pending bets within limits and redraws the panel.
 * RoulettePreFinish moves gems using the locked bets. RouletteFinish reports the same result,
 * awards XP, clears the locked bets and saves. The shop confirmation and the skin-adding helpers
 * write to the same balance and save list.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public partial class touchHandler : MonoBehaviour
{
	public int SelectedCase = -1;

	public int CaseType = -1;

	private int[] bannedWeapons = new int[14]
	{
		679,
		43,
		44,
		64,
		65,
		49,
		0,
		1,
		73,
		13,
		680,
		681,
		829,
		830
	};

	public int[] bannedWeaponsJackpot = new int[0];

	private Color32 c_buttongray = new Color32(93, 93, 93, 255);

	private Color32 c_buttongreen = new Color32(91, 184, 93, 255);

	public List<saveInfo> conSorted = new List<saveInfo>();

	public List<saveInfo> contractSelectedItems = new List<saveInfo>();

	public List<Weapon> list = new List<Weapon>();

	/// <summary>
	/// Maps sprite names to sprites loaded in Start from the Icons2 and Ranks resource folders;
	/// lookups rely on sprite names being unique across both folders.
	/// </summary>
	public Dictionary<string, Sprite> dictSprites = new Dictionary<string, Sprite>();

	public List<GameObject> bragsounds = new List<GameObject>();

	/// <summary>
	/// Filled in Start with the renderer of every child named itemPic under possibledrops, in
	/// traversal order; more than 20 such children would overflow the array.
	/// </summary>
	private SpriteRenderer[] itemIconPic = new SpriteRenderer[20];

	/// <summary>
	/// Filled from dropStrip's children by index, so dropStrip may have at most 27 children.
	/// </summary>
	private Transform[] spinGameObjects = new Transform[27];

	private int[] chances = new int[7] { 0, 0, 80000, 15500, 3100, 1000, 0 };

	private int nextCheck = 10;

	private int[] FilterData = new int[3];

	/// <summary>
	/// Parallel to c_CflipWeapons: entry i here is the player for the weapon list at index i, and
	/// Start creates six of each.
	/// </summary>
	public List<CoinflipOffer> c_CflipPlayers = new List<CoinflipOffer>();

	public List<List<CoinflipWeapon>> c_CflipWeapons = new List<List<CoinflipWeapon>>();

	public GameObject[] UpgrArrowGlow = new GameObject[4];

	public SpriteRenderer[] UpgrResultCircle = new SpriteRenderer[3];

	public TextMesh[] UpgrMultiText = new TextMesh[4];

	public SpriteRenderer[] UpgrMulti = new SpriteRenderer[4];

	private double u_SelectedSkinPrice = -1.0;

	/// <summary>
	/// A separate System.Random instance, distinct from the UnityEngine.Random used elsewhere in
	/// this class.
	/// </summary>
	private System.Random u_Ticket = new System.Random();

	private List<saveInfo> upgrList = new List<saveInfo>();

	private List<List<UpgraderSkin>> upgrRewards = new List<List<UpgraderSkin>>();

	private int[] rewardRnd = new int[4];

	private float[,] u_ParticleColors = new float[10, 3]
	{
		{ 1f, 0f, 0f },
		{ 1f, 0f, 0.568f },
		{ 1f, 0f, 1f },
		{ 72f, 0f, 1f },
		{ 0f, 0.215f, 1f },
		{ 0f, 0.752f, 1f },
		{ 0f, 1f, 0f },
		{ 1f, 1f, 0f },
		{ 1f, 1f, 0f },
		{ 1f, 0.5f, 0f }
	};

	public TextMesh[] t_SkinsText = new TextMesh[18];

	public TextMesh[] t_CasesText = new TextMesh[36];

	public TextMesh[] t_GamblingText = new TextMesh[18];

	public SpriteRenderer[] RouletteLastSprite = new SpriteRenderer[9];

	public TextMesh[] RouletteLastText = new TextMesh[9];

	/// <summary>
	/// Holds results newest first, because RouletteFinish inserts at index 0; RouletteRefresh2
	/// trims it to the nine history slots.
	/// </summary>
	public List<int> RouletteLastBetList = new List<int>();

	public List<int> RouletteNextBetList = new List<int>();

	public float rouletteRandomRed = 46.66f;

	public float rouletteRandomGreen = 46.66f;

	private int[] RouletteConvertNumber = new int[15]
	{
		14, 1, 13, 2, 12, 3, 11, 4, 10, 5,
		9, 6, 8, 7, 0
	};

	public List<int> ShopItemList = new List<int>();

	public int currentShopBuySkin = -1;

	public int currentShopBuyQuality = -1;

	public GameObject[] ShopBuyQualityList = new GameObject[10];

	public GameObject[] ShopBuyQualityCheckmark = new GameObject[10];

	public int[] ShopBannedWeapons = new int[3] { 491, 13, 525 };

	/// <summary>
	/// One colour per rarity tier, seven in all, with each colour fully opaque.
	/// </summary>
	public Color32[] RarityColors = new Color32[7]
	{
		new Color32(125, 129, 138, byte.MaxValue),
		new Color32(105, 141, 178, byte.MaxValue),
		new Color32(40, 66, 182, byte.MaxValue),
		new Color32(93, 42, 178, byte.MaxValue),
		new Color32(182, 48, 125, byte.MaxValue),
		new Color32(182, 42, 40, byte.MaxValue),
		new Color32(203, 175, 12, byte.MaxValue)
	};

	/// <summary>
	/// Five price bands, each a [min, max] pair; c_CreateOffer picks a band from 0 to 4 and accepts
	/// a skin only if its price lies strictly between the two values.
	/// </summary>
	private float[,] c_PricesRange = new float[5, 2]
	{
		{ 0.01f, 10f },
		{ 0.2f, 50f },
		{ 0.5f, 200f },
		{ 1f, 500f },
		{ 5f, 6000f }
	};

	/// <summary>
	/// Parallel to LevelName: both arrays have 18 entries, one per rank.
	/// </summary>
	private int[] LevelXPNeeded = new int[18]
	{
		50, 200, 500, 625, 750, 875, 1000, 1125, 1250, 1375,
		1500, 1675, 1800, 1925, 2050, 2175, 2300, 2475
	};

	private string[] LevelName = new string[18]
	{
		"Silver 1", "Silver 2", "Silver 3", "Silver 4", "Silver Elite", "Silver Elite Master", "Gold Nova 1", "Gold Nova 2", "Gold Nova 3", "Gold Nova Master", "Master Guardian 1", "Master Guardian 2", "Master Guardian Elite", "Distinguished Master Guardian", "Legendary Eagle", "Legendary Eagle Master", "Supreme Master First Class", "The Global Elite"
	};

	private string[] UpgraderMultiplierChancesText = new string[4] { "VERY HIGH", "HIGH", "MEDIUM", "LOW" };

	/// <summary>
	/// Parallel to UpgraderMultiplierChancesText, giving one percentage for each of the four chance
	/// labels.
	/// </summary>
	private float[] UpgraderMultiplierPercent = new float[4] { 62.6f, 47.5f, 19f, 9.5f };

	/// <summary>
	/// Adds a copy of the skin to the saved inventory, marks its collection flag and saves to
	/// storage; openedCases is incremented first and passed as the first constructor argument.
	/// </summary>
	private void AddSkin(saveInfo skin)
	{
		sScript.openedCases++;
		sScript.gameSave.Add(new saveInfo(sScript.openedCases, skin.id, skin.quality, skin.worn, skin.stattrak));
		// Each skin id owns 15 flag slots. The offset is 4 minus worn, plus 5 for StatTrak. For
		// example, worn 2 without StatTrak gives id*15+2, and worn 0 with StatTrak gives id*15+9.
		int slot = 4;
		if (skin.stattrak)
		{
			slot += 5;
		}
		slot -= skin.worn;
		sScript.p_collectionItemsz[skin.id * 15 + slot] = true;
		sScript.Save();
	}

	/// <summary>
	/// Does the same as AddSkin but skips sScript.Save, so the caller must save after adding one or
	/// more skins.
	/// </summary>
	private void AddSkinNoSave(saveInfo skin)
	{
		sScript.openedCases++;
		sScript.gameSave.Add(new saveInfo(sScript.openedCases, skin.id, skin.quality, skin.worn, skin.stattrak));
		int slot = 4;
		if (skin.stattrak)
		{
			slot += 5;
		}
		slot -= skin.worn;
		sScript.p_collectionItemsz[skin.id * 15 + slot] = true;
	}

	/// <summary>
	/// Clamps the pending bets, colours the nine history chips, sets the gray overlays and redraws
	/// the balance and bet labels. It is called after every change to the bets or to the spin
	/// state.
	/// </summary>
	private void RouletteRefresh2()
	{
		if (RouletteLastBetList.Count > 9)
		{
			RouletteLastBetList.RemoveRange(9, RouletteLastBetList.Count - 9);
		}
		// History colours follow the payout ranges: 0 is green, 1 to 7 are red and 8 to 14 are
		// black. Unused slots are hidden.
		for (int i = 0; i < 9; i++)
		{
			if (i < RouletteLastBetList.Count)
			{
				RouletteLastSprite[i].gameObject.SetActive(true);
				RouletteLastText[i].text = RouletteLastBetList[i].ToString("N0");
				if (RouletteLastBetList[i] == 0)
				{
					RouletteLastSprite[i].color = new Color32(39, 173, 95, byte.MaxValue);
				}
				else if (RouletteLastBetList[i] < 8)
				{
					RouletteLastSprite[i].color = new Color32(184, 55, 46, byte.MaxValue);
				}
				else
				{
					RouletteLastSprite[i].color = new Color32(71, 71, 71, byte.MaxValue);
				}
			}
			else
			{
				RouletteLastSprite[i].gameObject.SetActive(false);
			}
		}
		// The stake input is held between 0 and the smaller of the gem balance and 100000.
		if (currentBet > sScript.p_currentGem)
		{
			currentBet = sScript.p_currentGem;
		}
		if (currentBet > 100000)
		{
			currentBet = 100000;
		}
		if (currentBet < 0)
		{
			currentBet = 0;
		}
		if (currentBetRed > 100000)
		{
			currentBetRed = 100000;
		}
		if (currentBetGreen > 100000)
		{
			currentBetGreen = 100000;
		}
		if (currentBetBlack > 100000)
		{
			currentBetBlack = 100000;
		}
		if (currentBetRed < 0)
		{
			currentBetRed = 0;
		}
		if (currentBetGreen < 0)
		{
			currentBetGreen = 0;
		}
		if (currentBetBlack < 0)
		{
			currentBetBlack = 0;
		}
		// If the three colour bets together exceed the balance, all three are reset to zero rather
		// than trimmed.
		if (currentBetRed + currentBetGreen + currentBetBlack > sScript.p_currentGem)
		{
			currentBetRed = 0;
			currentBetGreen = 0;
			currentBetBlack = 0;
		}
		if (currentBet < 10)
		{
			RouletteBetGray.gameObject.SetActive(true);
		}
		else
		{
			RouletteBetGray.gameObject.SetActive(false);
		}
		// Spinning is blocked while a spin runs or while every colour bet is under 10. The
		// separate bet gray appears when the stake input is under 10.
		if ((currentBetRed < 10 && currentBetGreen < 10 && currentBetBlack < 10) || rouletteSpinning)
		{
			RouletteSpinGray.gameObject.SetActive(true);
		}
		else
		{
			RouletteSpinGray.gameObject.SetActive(false);
		}
		if (rouletteSpinning)
		{
			RouletteBackGray.gameObject.SetActive(true);
			DisableMenu(true);
		}
		else
		{
			RouletteBackGray.gameObject.SetActive(false);
			DisableMenu(false);
		}
		// The balance shown excludes bets already placed on colours, so the player sees what is
		// left to bet.
		RouletteBalanceNumber.text = (sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack).ToString("N0");
		RouletteBetText.text = currentBet.ToString("N0");
		RouletteRedBet.text = currentBetRed.ToString("N0");
		RouletteGreenBet.text = currentBetGreen.ToString("N0");
		RouletteBlackBet.text = currentBetBlack.ToString("N0");
		// Each gem icon sits beside its number, shifted by the measured width of the formatted
		// text. Most labels use half the width, while the stake label uses the full width.
		RouletteBalanceGem.transform.localPosition = new Vector3(0.048f + RouletteFont40.GetTextWidth((sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack).ToString("N0")) / 2f, 1.405f, 0f);
		RouletteBetGem.transform.localPosition = new Vector3(-2.186f + RouletteFont40.GetTextWidth(currentBet.ToString("N0")), 0.289f, 0f);
		RouletteRedGem.transform.localPosition = new Vector3(-1.582511f + RouletteFont30.GetTextWidth(currentBetRed.ToString("N0")) / 2f, -0.7649994f, 0f);
		RouletteGreenGem.transform.localPosition = new Vector3(0.1074886f + RouletteFont30.GetTextWidth(currentBetGreen.ToString("N0")) / 2f, -0.7649994f, 0f);
		RouletteBlackGem.transform.localPosition = new Vector3(1.801489f + RouletteFont30.GetTextWidth(currentBetBlack.ToString("N0")) / 2f, -0.7649994f, 0f);
		RouletteBalanceGem.gameObject.SetActive(true);
		RouletteBetGem.gameObject.SetActive(true);
		RouletteRedGem.gameObject.SetActive(true);
		RouletteGreenGem.gameObject.SetActive(true);
		RouletteBlackGem.gameObject.SetActive(true);
	}

	/// <summary>
	/// Settles a round on the gem balance using the locked bets. It must run before RouletteFinish,
	/// because RouletteFinish zeroes the locked bets.
	/// </summary>
	private void RoulettePreFinish(int number)
	{
		sScript.p_currentGem -= lockedBetRed + lockedBetGreen + lockedBetBlack;
		// Payouts include the stake, because all bets were taken off first. For example, with red
		// 100, green 10 and a result of 3, the balance changes by -110 + 200 = +90.
		if (number == 0)
		{
			sScript.p_currentGem += lockedBetGreen * 14;
		}
		if (number >= 1 && number <= 7)
		{
			sScript.p_currentGem += lockedBetRed * 2;
		}
		if (number >= 8 && number <= 14)
		{
			sScript.p_currentGem += lockedBetBlack * 2;
		}
		sScript.Save();
	}

	/// <summary>
	/// Records the round, works out the net change for display and stats, awards XP, plays the win
	/// or lose effects, and refreshes and saves. The gem balance itself has already been changed by
	/// RoulettePreFinish.
	/// </summary>
	private void RouletteFinish(int number)
	{
		sScript.s_totalRoulette++;
		// Moves the wheel a fixed 28.8449 units along x after every round.
		RouletteWheel.transform.localPosition = new Vector3(RouletteWheel.transform.localPosition.x + 28.8449f, 3.773f, 0f);
		RouletteLastBetList.Insert(0, number);
		int net = 0;
		int emissionRate = 0;
		// Uses the same payout rules as RoulettePreFinish, so net matches the change already made
		// to the balance.
		net -= lockedBetBlack + lockedBetGreen + lockedBetRed;
		if (number == 0)
		{
			net += lockedBetGreen * 14;
		}
		if (number >= 1 && number <= 7)
		{
			net += lockedBetRed * 2;
		}
		if (number >= 8 && number <= 14)
		{
			net += lockedBetBlack * 2;
		}
		lockedBetRed = 0;
		lockedBetGreen = 0;
		lockedBetBlack = 0;
		// If the new balance can no longer cover the queued colour bets, they are cleared, and the
		// stake input is lowered to the balance.
		if (sScript.p_currentGem < currentBetRed + currentBetGreen + currentBetBlack)
		{
			currentBetRed = 0;
			currentBetGreen = 0;
			currentBetBlack = 0;
		}
		if (sScript.p_currentGem < currentBet)
		{
			currentBet = sScript.p_currentGem;
		}
		rouletteSpinning = false;
		// A net of exactly zero counts as a win, giving 0 XP and an emission rate of 1.
		if (net < 0)
		{
			lose1.Play();
			// Rounds the division up, so each started 66 gems lost gives 1 XP, capped at 15. For
			// example, net -100 gives 165/66 = 2.
			int xp = (Mathf.Abs(net) + 65) / 66;
			if (xp > 15)
			{
				xp = 15;
			}
			AddXP(xp);
			// net is negative here, so subtracting it adds the size of the loss to the lifetime
			// total.
			sScript.s_totalRoulettelost -= net;
			rouletteResultState = 1;
			RouletteResultText.text = "<color=#C11B1BFF>You lose!</color>\n";
			RouletteResultNumber.text = net.ToString("N0");
			RouletteResultGem.transform.localPosition = new Vector3(-0.032f + RouletteFont40.GetTextWidth("-" + net.ToString("N0")), -0.2589986f, 0f);
			RouletteResult.gameObject.SetActive(true);
			RouletteResultFade.color = new Color32(31, 38, 45, byte.MaxValue);
			RouletteResultFade.gameObject.SetActive(true);
			RouletteResult.transform.localPosition = new Vector3(0f, -1.547f, 0f);
			RouletteResult.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			RouletteResultFade.gameObject.SetActive(true);
			RouletteResultFade.DOColor(new Color32(31, 38, 45, 0), 1f).SetEase(Ease.OutCubic);
			RouletteResult.transform.DOLocalMoveY(-2.08f, 1f).SetEase(Ease.OutCubic);
		}
		else
		{
			sScript.s_totalRouletteearn += net;
			// Rounds the division up with 33 gems per XP. For example, net 90 gives 122/33 = 3,
			// and any net above 462 reaches the cap of 15.
			int xp = (Mathf.Abs(net) + 32) / 33;
			if (xp > 15)
			{
				xp = 15;
			}
			AddXP(xp);
			// The win sound grows with the size of the win, and the brag sound is added from 200
			// gems upward.
			if (net < 50)
			{
				unbox2.GetComponent<AudioSource>().Play();
			}
			else if (net < 200)
			{
				unbox3.GetComponent<AudioSource>().Play();
			}
			else if (net < 500)
			{
				unbox4.GetComponent<AudioSource>().Play();
				PlayBragSound();
			}
			else if (net < 1500)
			{
				unbox5.GetComponent<AudioSource>().Play();
				PlayBragSound();
			}
			else
			{
				unbox6.GetComponent<AudioSource>().Play();
				PlayBragSound();
			}
			// For example, net 500 gives 1 + 10 = 11 gems per second; the cap of 60 is reached
			// from net 2950.
			emissionRate = 1 + net / 50;
			if (emissionRate > 60)
			{
				emissionRate = 60;
			}
			rouletteResultState = 2;
			RouletteResultText.text = "<color=#4FB82AFF>You win!</color>\n";
			RouletteResultNumber.text = "+" + net.ToString("N0");
			RouletteResultGem.transform.localPosition = new Vector3(-0.032f + RouletteFont40.GetTextWidth("+" + net.ToString("N0")), -0.2589986f, 0f);
			RouletteResult.gameObject.SetActive(true);
			RouletteResultFade.color = new Color32(31, 38, 45, byte.MaxValue);
			RouletteResult.transform.localPosition = new Vector3(-1.67f, -2.08f, 0f);
			RouletteResult.transform.localRotation = Quaternion.Euler(0f, 0f, 120f);
			RouletteResultFade.gameObject.SetActive(true);
			RouletteResultFade.DOColor(new Color32(31, 38, 45, 0), 1f).SetEase(Ease.OutCubic);
			RouletteResult.transform.DOLocalMoveX(0f, 1f).SetEase(Ease.OutCubic);
			RouletteResult.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutCubic);
			ParticleSystem.EmissionModule emission = RouletteFlyingGemsEmission;
			emission.rateOverTime = new ParticleSystem.MinMaxCurve(emissionRate);
			RouletteFlyingGems.gameObject.SetActive(true);
			// A dummy integer tween that lasts 6 seconds, used as a timer to hide the flying gems.
			int xzy = 0;
			DOTween.To(() => xzy, delegate(int x)
			{
				xzy = x;
			}, xzy + 1, 6f).OnComplete(delegate
			{
				RouletteFlyingGems.gameObject.SetActive(false);
			});
		}
		RouletteRefresh2();
		sScript.Save();
	}

	/// <summary>
	/// Opens the purchase confirmation for a skin id and quality slot, or flashes the balance red
	/// if the player cannot afford it. A price of zero or less does nothing at all.
	/// </summary>
	private void ShowBuyConfirm(int id, int quality)
	{
		if (!(pricez.PricesDatabase[id].p_price[quality] <= 0.0))
		{
			// The gem cost is the price times 16, with a floor of 50. For example, 2.5 becomes 50
			// and 10 becomes 160.
			int cost = (int)(pricez.PricesDatabase[id].p_price[quality] * 16.0);
			if (cost < 50)
			{
				cost = 50;
			}
			if (sScript.p_currentGem < cost)
			{
				no1.Play();
				ShopBuySkinBalanceNumber.color = new Color32(byte.MaxValue, 0, 0, byte.MaxValue);
				int xzy = 0;
				// Killing the previous flash tween stops an older callback from turning the
				// balance white again in the middle of a new flash.
				changeColorTween.Kill();
				changeColorTween = DOTween.To(() => xzy, delegate(int x)
				{
					xzy = x;
				}, xzy + 1, 0.5f).OnComplete(delegate
				{
					ShopBuySkinBalanceNumber.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
				});
			}
			else
			{
				bclick1.Play();
				currentShopBuySkin = id;
				currentShopBuyQuality = quality;
				BuyConfirmText.text = "Are you sure you want to buy:\n";
				// Quality slots 5 to 9 are the StatTrak versions of 0 to 4 and carry the same wear
				// labels.
				if (quality >= 5)
				{
					BuyConfirmText.text += "Stattrak™ ";
				}
				BuyConfirmText.text += itemz.WeaponsDatabase[id].name;
				if (quality == 0)
				{
					BuyConfirmText.text += " (BS)";
				}
				else if (quality == 1)
				{
					BuyConfirmText.text += " (WW)";
				}
				else if (quality == 2)
				{
					BuyConfirmText.text += " (FT)";
				}
				else if (quality == 3)
				{
					BuyConfirmText.text += " (MW)";
				}
				else if (quality == 4)
				{
					BuyConfirmText.text += " (FN)";
				}
				else if (quality == 5)
				{
					BuyConfirmText.text += " (BS)";
				}
				else if (quality == 6)
				{
					BuyConfirmText.text += " (WW)";
				}
				else if (quality == 7)
				{
					BuyConfirmText.text += " (FT)";
				}
				else if (quality == 8)
				{
					BuyConfirmText.text += " (MW)";
				}
				else if (quality == 9)
				{
					BuyConfirmText.text += " (FN)";
				}
				BuyConfirmText.text = BuyConfirmText.text + "\nfor " + cost.ToString("N0");
				BuyConfirmTextGem.transform.localPosition = new Vector3(0.115932f + RouletteFont30.GetTextWidth("\nfor " + cost.ToString("N0")) / 2f, 0.282f, 0f);
				BuyConfirmBalanceNumber.text = sScript.p_currentGem.ToString("N0");
				BuyConfirmPriceNumber.text = "-" + cost.ToString("N0");
				BuyConfirmNewBalanceNumber.text = (sScript.p_currentGem - cost).ToString("N0");
				BuyConfirm.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Redraws the shop balance and shows the skins for the current page, 12 tiles per page, after
	/// clamping the page number and updating the page arrows.
	/// </summary>
	private void RefreshShopSkin()
	{
		ShopSkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
		ShopSkinBalanceGem.transform.localPosition = new Vector3(0.053466f + RouletteFont30.GetTextWidth(sScript.p_currentGem.ToString("N0")) / 2f, -3.005f, 0f);
		if (ShopSkinPage < 0)
		{
			ShopSkinPage = 0;
		}
		// The page number is held between 0 and Count/12. For example, 30 items give pages 0 to 2.
		if (ShopSkinPage > ShopItemList.Count() / 12)
		{
			ShopSkinPage = ShopItemList.Count() / 12;
		}
		if (ShopSkinPage == 0)
		{
			ChangeShopPageLeft.SetActive(value: false);
		}
		else
		{
			ChangeShopPageLeft.SetActive(value: true);
		}
		if (ShopSkinPage == ShopItemList.Count() / 12)
		{
			ChangeShopPageRight.SetActive(value: false);
		}
		else
		{
			ChangeShopPageRight.SetActive(value: true);
		}
		// Tiles are filled in child order starting at page*12. Tiles past the end of ShopItemList
		// are hidden.
		int index = ShopSkinPage * 12;
		foreach (Transform tile in ShopSkinTiles.transform)
		{
			if (index < ShopItemList.Count())
			{
				// The tile's GameObject name is set to the skin id as text.
				tile.gameObject.name = ShopItemList[index].ToString();
				setItemIcon(tile.gameObject, ShopItemList[index]);
				tile.gameObject.SetActive(value: true);
			}
			else
			{
				tile.gameObject.SetActive(value: false);
			}
			index++;
		}
	}

	private void Awake()
	{
		Debug.Log("touchHandler.cs Awake()");
	}

	/// <summary>
	/// Caches the components and sounds, starts a repeating timer for play time, plays the intro
	/// fade and zoom, loads sprites and builds the initial coinflip offers. The later calls depend
	/// on the references assigned earlier in this method.
	/// </summary>
	private void Start()
	{
		Debug.Log("touchHandler.cs Start()");
		sScript = saveScript.GetComponent<saveData>();
		int xzy = 0;
		// Repeats forever, firing once every 60 seconds. Each step adds one to s_totalTime and
		// saves.
		DOTween.To(() => xzy, delegate(int x)
		{
			xzy = x;
		}, xzy + 1, 60f).SetLoops(-1).OnStepComplete(delegate
		{
			sScript.s_totalTime++;
			sScript.Save();
		});
		RouletteFlyingGemsEmission = RouletteFlyingGems.emission;
		// The wheel starts at a random x between -17.18 and -7.65, so each session begins at a
		// different spot.
		RouletteWheel.transform.localPosition = new Vector3(Random.Range(-7.65f, -17.18f), 3.773f, 0f);
		RouletteFont40 = new TextSize(RouletteBalanceNumber.GetComponent<TextMesh>());
		RouletteFont30 = new TextSize(RouletteGreenBet.GetComponent<TextMesh>());
		CasesTextMesh = CasesText.GetComponent<TextMesh>();
		InventoryTextMesh = InventoryText.GetComponent<TextMesh>();
		ContractsTextMesh = ContractsText.GetComponent<TextMesh>();
		JackpotTextMesh = JackpotText.GetComponent<TextMesh>();
		CasesTextCollider = CasesText.GetComponent<BoxCollider2D>();
		InventoryTextCollider = InventoryText.GetComponent<BoxCollider2D>();
		ContractsTextCollider = ContractsText.GetComponent<BoxCollider2D>();
		JackpotTextCollider = JackpotText.GetComponent<BoxCollider2D>();
		HeaderPointerRenderer = HeaderPointer.GetComponent<SpriteRenderer>();
		FilterText = FilterQualityText.GetComponent<TextMesh>();
		FilterText1 = FilterQualityText1.GetComponent<TextMesh>();
		FilterText2 = FilterQualityText2.GetComponent<TextMesh>();
		bclick1 = bclick.GetComponent<AudioSource>();
		beep1 = beep.GetComponent<AudioSource>();
		lose1 = lose.GetComponent<AudioSource>();
		coin1 = coin.GetComponent<AudioSource>();
		swoosh1 = swoosh.GetComponent<AudioSource>();
		no1 = no.GetComponent<AudioSource>();
		sell1 = sell.GetComponent<AudioSource>();
		brollover1 = brollover.GetComponent<AudioSource>();
		crateopen1 = crateopen.GetComponent<AudioSource>();
		cratescroll1 = cratescroll.GetComponent<AudioSource>();
		crateselect1 = crateselect.GetComponent<AudioSource>();
		pagescroll1 = pagescroll.GetComponent<AudioSource>();
		int picIndex = 0;
		foreach (Transform item in possibledrops.transform)
		{
			foreach (Transform child in item)
			{
				if (child.name == "itemPic")
				{
					itemIconPic[picIndex] = child.GetComponent<SpriteRenderer>();
					picIndex++;
				}
			}
		}
		for (int i = 0; i < 6; i++)
		{
			c_CflipPlayers.Add(new CoinflipOffer(0, 0, 0));
			c_CflipWeapons.Add(new List<CoinflipWeapon>());
		}
		int childCount = dropStrip.transform.childCount;
		for (int j = 0; j < childCount; j++)
		{
			spinGameObjects[j] = dropStrip.transform.GetChild(j);
		}
		spincolliders = dropStrip.GetComponentsInChildren<BoxCollider2D>(includeInactive: true);
		selectCaseIconHighlight.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);
		startFade.gameObject.SetActive(value: true);
		startFade.DOFade(0f, 2f).SetEase(Ease.OutQuint).SetDelay(0.5f).OnComplete(delegate
		{
			startFade.gameObject.SetActive(value: false);
		});
		Camera.main.orthographicSize = 3f;
		Camera.main.DOOrthoSize(5f, 1.3f).SetEase(Ease.OutQuint).SetEase(Ease.OutQuint)
			.SetDelay(0.5f);
		// A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on.
		Screen.sleepTimeout = -1;
		// Dictionary.Add throws if a sprite name repeats, whether inside Icons2 or across Icons2
		// and Ranks.
		Sprite[] sprites = Resources.LoadAll<Sprite>("Icons2/");
		foreach (Sprite sprite in sprites)
		{
			dictSprites.Add(sprite.name, sprite);
		}
		sprites = Resources.LoadAll<Sprite>("Ranks/");
		foreach (Sprite sprite in sprites)
		{
			dictSprites.Add(sprite.name, sprite);
		}
		currentPage = 0;
		ccurrentPage = 0;
		itemz = itemdata.GetComponent<itemsDatabase2>();
		pricez = pricedata.GetComponent<prices>();
		jackpotScript = Jackpot.GetComponent<JackpotScript>();
		namesScript = namez.GetComponent<names>();
		cScr = coinflipScript.GetComponent<CoinflipScript>();
        selectedItem = 0;

		unbox1 = crateopen; unbox2=crateopen; unbox3=crateopen; unbox4=crateopen; unbox5=crateopen; unbox6=crateopen;
		snd = 1;
		oldsnd = 1;

        WelcomeScreen.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);

        if (sScript.getPlayerLevel() < 7)
            AdBreakCloseable = true;


        /* Reward */
        NotificationBackground.transform.localScale = new Vector3(3.4f, 0, 1);


        /* ~Reward */

        /* Inventory Sell */
        InvSellGem.transform.position = new Vector3(1.05f, 0, InvSellGem.transform.position.z);
		InvSellGray.SetActive(false);
		InvSellCantSell.SetActive(false);
		HeaderPointerRenderer.flipY = false;
		spinning = false;
		currentCase = -1;
		it_Update();
		refreshConInventory();
		// This loop runs after pricez and jackpotScript are assigned, because c_CreateOffer reads
		// both.
		for (int l = 0; l < c_CflipWeapons.Count(); l++)
		{
			c_CreateOffer(l);
		}
	}

	/// <summary>
	/// Replaces the offer at the given index with a random player and fills that player's weapon
	/// list. Every weapon comes from one randomly chosen price band.
	/// </summary>
	public void c_CreateOffer(int id)
	{
		c_CflipWeapons[id].Clear();
		int band = Random.Range(0, 5);
		// Random.Range with integers excludes the upper bound, so the first value is 0 to 1134,
		// the avatar is 1 to AvatarCount and the item count is 1 to 10.
		c_CflipPlayers[id] = new CoinflipOffer(Random.Range(0, 1135), Random.Range(1, AvatarCount + 1), Random.Range(1, 11));
		for (int i = 0; i < c_CflipPlayers[id].PItems; i++)
		{
			int skinId = Random.Range(0, pricez.PricesDatabase.Count);
			int slot = Random.Range(0, 5);
			// The outer loop repeats until the chosen skin and slot have a price strictly inside
			// the band. The inner loop keeps drawing until JackpotCheckSkin accepts the skin id.
			do
			{
				do
				{
					skinId = Random.Range(0, pricez.PricesDatabase.Count);
				}
				while (!jackpotScript.JackpotCheckSkin(skinId));
				// There is a 20% chance to switch to a StatTrak slot, 5 to 9. The slot falls back
				// to the normal wear if the StatTrak price is zero or less.
				if (Random.Range(0, 100) < 20)
				{
					slot = Random.Range(0, 5) + 5;
				}
				if (slot >= 5 && pricez.PricesDatabase[skinId].p_price[slot] <= 0.0)
				{
					slot -= 5;
				}
			}
			while (pricez.PricesDatabase[skinId].p_price[slot] <= c_PricesRange[band, 0] || pricez.PricesDatabase[skinId].p_price[slot] >= c_PricesRange[band, 1]);
			c_CflipWeapons[id].Add(new CoinflipWeapon(skinId, slot));
		}
	}

	/// <summary>
	/// Does a linear search of the saved inventory by uniqueid and returns the index of the first
	/// match, or -1 if nothing matches.
	/// </summary>
	private int FindWeaponIndex(saveInfo data)
	{
		for (int i = 0; i < sScript.gameSave.Count; i++)
		{
			if (sScript.gameSave[i].uniqueid == data.uniqueid)
			{
				return i;
			}
		}
		return -1;
	}
}
