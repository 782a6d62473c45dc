using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

/// <summary>
/// The coinflip game: the lobby of the six bot offers, the offer popup, the stake selection, the
/// side picker and the round, settled through touchHandler.CoinflipWon / CoinflipLost.
/// </summary>
public class CoinflipScript : MonoBehaviour
{
	public touchHandler touchScript;

	public List<saveInfo> c_CurrentPlayer = new List<saveInfo>();
	public List<saveInfo> coinflipList = new List<saveInfo>();
	public List<CoinflipWeapon> c_CurrentOpponentWeps = new List<CoinflipWeapon>();
	public int currentOffer, CoinflipcurrentPage;
	// CoinflipPlayerSide: false = CT, true = T.
	public bool CoinflipJoining, CoinflipPlayerSide;
	public Tween CoinflipShadowCTTween, CoinflipShadowTTween;

	public GameObject co_Confirm, co_Tiles, co_CSelect, CoinflipTiles, CoinflipContractTiles, CoinflipFadeLeft, CoinflipFadeRight,
		CoinflipInvInfoText, CoinflipButtonRightGray, CoinflipMain, CoinflipSidePicker, CoinflipMainGame, CoinflipSideAcceptButton,
		CoinCTIconHighlight, CoinTIconHighlight, CoinflipMainStartBox, CoinflipMainStarted, CoinflipMainConfirmButton,
		CoinflipMainDetails, CoinflipDetailsTiles, CoinflipCoin, CoinflipCoinCT, CoinflipCoinT;
	public TextMesh co_Name, co_Value, CoinflipSelectValue, CoinflipCTText, CoinflipTText, CoinflipMainResult;
	public TextMesh[] c_OfferName = new TextMesh[6], c_OfferItems = new TextMesh[6], c_OfferValue = new TextMesh[6];
	public SpriteRenderer CoinflipShadowCT, CoinflipShadowT;

	bool c_LobbyDrawn;

	itemsDatabase2 itemz => touchScript.itemdata.GetComponent<itemsDatabase2>();
	prices pricez => touchScript.pricedata.GetComponent<prices>();
	saveData sScript => touchScript.saveScript.GetComponent<saveData>();

	double Price(saveInfo s) => pricez.PricesDatabase[s.id].p_price[(s.stattrak ? 5 : 0) + 4 - s.worn];
	double Value(List<saveInfo> l) => l.Sum(s => Price(s));
	string Money(double v) => "$" + v.ToString("F");
	string BotName(CoinflipOffer o) => "Player" + o.PName;
	// A bot skin as CoinflipWon pays it: worn = quality2 % 5, StatTrak from 5 up.
	saveInfo Info(CoinflipWeapon w) => new saveInfo(0, w.id2, itemz.WeaponsDatabase[w.id2].quality, w.quality2 % 5, w.quality2 >= 5);
	List<saveInfo> Infos(List<CoinflipWeapon> l) => l.Select(Info).ToList();

	void Update()
	{
		// touchHandler's Start makes the offers, so the lobby is drawn on the first frame.
		if (!c_LobbyDrawn)
		{
			c_DrawLobby();
		}
	}

	void c_DrawLobby()
	{
		c_LobbyDrawn = true;
		for (int i = 0; i < 6; i++)
		{
			c_OfferName[i].text = BotName(touchScript.c_CflipPlayers[i]);
			c_OfferItems[i].text = touchScript.c_CflipPlayers[i].PItems + " skins";
			c_OfferValue[i].text = Money(Value(Infos(touchScript.c_CflipWeapons[i])));
		}
	}

	public void c_UpdateOfferConfirm(int slot)
	{
		currentOffer = slot;
		co_Confirm.SetActive(true);
		co_Name.text = BotName(touchScript.c_CflipPlayers[slot]);
		List<saveInfo> l = Infos(touchScript.c_CflipWeapons[slot]);
		co_Value.text = Money(Value(l));
		touchScript.drawConTiles(co_Tiles, l, 0);
	}

	// The selection is an overlay on the lobby (no screen of its own in touchHandler's camera list);
	// touchHandler shows and hides co_CSelect and its tiles itself, so nothing else changes here.
	public void activateCoinflip(bool on)
	{
	}

	/// <summary>
	/// The save's priced skins (the save's own entries), best first as in the inventory.
	/// </summary>
	public void CoinflipSelectSkins()
	{
		coinflipList = sScript.gameSave.Where(s => Price(s) > 0).OrderByDescending(s => s.quality).ThenByDescending(s => Price(s)).ToList();
		CoinflipcurrentPage = 0;
		refreshcoinflipInventory();
	}

	public void refreshcoinflipInventory()
	{
		int n = CoinflipTiles.transform.childCount;
		int last = (coinflipList.Count - 1) / n;
		CoinflipcurrentPage = Math.Max(0, Math.Min(CoinflipcurrentPage, last));
		CoinflipFadeLeft.SetActive(CoinflipcurrentPage > 0);
		CoinflipFadeRight.SetActive(CoinflipcurrentPage < last);
		CoinflipInvInfoText.SetActive(coinflipList.Count == 0);
		touchScript.drawConTiles(CoinflipTiles, coinflipList, CoinflipcurrentPage * n);
	}

	public void refreshCoinflipContract()
	{
		touchScript.drawConTiles(CoinflipContractTiles, c_CurrentPlayer, 0);
		CoinflipSelectValue.text = Money(Value(c_CurrentPlayer));
		// An empty stake cannot be confirmed: the grey overlay takes the tap on CoinflipButtonRight.
		CoinflipButtonRightGray.SetActive(c_CurrentPlayer.Count == 0);
	}

	/// <summary>
	/// Opens the round screen on the side picker; the accept button stays grey until CT or T is chosen.
	/// </summary>
	public void CoinflipMainHandler()
	{
		CoinflipMain.SetActive(true);
		CoinflipSidePicker.SetActive(true);
		CoinflipMainGame.SetActive(false);
		CoinflipMainDetails.SetActive(false);
		CoinCTIconHighlight.SetActive(false);
		CoinTIconHighlight.SetActive(false);
		CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = new Color32(93, 93, 93, 255);
		CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = false;
	}

	/// <summary>
	/// Lays out the round: the player's stake on the chosen side, the opponent (the joined offer, or
	/// for a created offer a bot matching the stake's value) on the other, with values and chances.
	/// </summary>
	public void CoinflipMainSetup()
	{
		CoinflipOffer bot;
		if (CoinflipJoining)
		{
			// An own copy: c_CreateOffer clears the slot's list when the round starts.
			bot = touchScript.c_CflipPlayers[currentOffer];
			c_CurrentOpponentWeps = new List<CoinflipWeapon>(touchScript.c_CflipWeapons[currentOffer]);
		}
		else
		{
			c_CurrentOpponentWeps = c_MatchSkins(Value(c_CurrentPlayer));
			bot = new CoinflipOffer(Random.Range(0, 1135), Random.Range(1, 87), c_CurrentOpponentWeps.Count);
		}
		CoinflipSidePicker.SetActive(false);
		CoinflipMainGame.SetActive(true);
		CoinflipMainStartBox.SetActive(true);
		CoinflipMainStarted.SetActive(false);
		double mine = Value(c_CurrentPlayer), theirs = Value(Infos(c_CurrentOpponentWeps));
		string me = sScript.p_nickname + "\n" + Money(mine) + " - " + (mine * 100 / (mine + theirs)).ToString("F") + "%";
		string them = BotName(bot) + "\n" + Money(theirs) + " - " + (theirs * 100 / (mine + theirs)).ToString("F") + "%";
		CoinflipCTText.text = CoinflipPlayerSide ? them : me;
		CoinflipTText.text = CoinflipPlayerSide ? me : them;
		CoinflipShadowCTTween = Shadow(CoinflipShadowCT, CoinflipShadowCTTween);
		CoinflipShadowTTween = Shadow(CoinflipShadowT, CoinflipShadowTTween);
	}

	// Both side shadows pulse while the round waits and flips.
	Tween Shadow(SpriteRenderer s, Tween old)
	{
		old.Kill(false);
		s.color = new Color(s.color.r, s.color.g, s.color.b, 1f);
		return s.DOFade(0.3f, 0.8f).SetLoops(-1, LoopType.Yoyo);
	}

	// A bot skin drawn as touchHandler.c_CreateOffer draws one: an id JackpotCheckSkin accepts, a
	// random wear, StatTrak at 20% when it has a price, redrawn until it has a price.
	CoinflipWeapon c_DrawSkin()
	{
		JackpotScript j = touchScript.Jackpot.GetComponent<JackpotScript>();
		int id, slot;
		do
		{
			do
			{
				id = Random.Range(0, pricez.PricesDatabase.Count);
			}
			while (!j.JackpotCheckSkin(id));
			slot = Random.Range(0, 100) < 20 ? Random.Range(0, 5) + 5 : Random.Range(0, 5);
			if (slot >= 5 && pricez.PricesDatabase[id].p_price[slot] <= 0.0)
			{
				slot -= 5;
			}
		}
		while (pricez.PricesDatabase[id].p_price[slot] <= 0.0);
		return new CoinflipWeapon(id, slot);
	}

	// The opponent of a created offer: up to 1-10 skins, each the closest of 200 draws to an equal
	// share of the value still to match; it stops once the stake's value is reached.
	List<CoinflipWeapon> c_MatchSkins(double value)
	{
		List<CoinflipWeapon> l = new List<CoinflipWeapon>();
		int k = Random.Range(1, 11);
		for (int i = 0; i < k && value > 0; i++)
		{
			CoinflipWeapon best = null;
			double share = value / (k - i), d = double.MaxValue;
			for (int t = 0; t < 200; t++)
			{
				CoinflipWeapon w = c_DrawSkin();
				if (Math.Abs(Price(Info(w)) - share) < d)
				{
					d = Math.Abs(Price(Info(w)) - share);
					best = w;
				}
			}
			l.Add(best);
			value -= Price(Info(best));
		}
		return l;
	}

	/// <summary>
	/// A joined offer is taken (CoinflipMainSetup copied its skins): the lobby slot gets a new bot.
	/// A created offer has no slot.
	/// </summary>
	public void c_OfferChanger(int id)
	{
		if (CoinflipJoining)
		{
			touchScript.c_CreateOffer(id);
			c_DrawLobby();
		}
	}

	/// <summary>
	/// Flips the coin for 3 s. It shows the player's side with the player's share of the value in
	/// the round, and the player wins when it does; then the round is settled once.
	/// </summary>
	public void CoinflipAnimation()
	{
		double mine = Value(c_CurrentPlayer), theirs = Value(Infos(c_CurrentOpponentWeps));
		bool won = Random.Range(0f, 1f) < mine / (mine + theirs);
		bool showT = won == CoinflipPlayerSide;
		bool face = false;
		int n = 0;
		CoinflipMainConfirmButton.SetActive(false);
		CoinflipMainResult.text = string.Empty;
		CoinflipCoin.transform.localScale = new Vector3(1f, 1f, 1f);
		CoinflipCoin.transform.DOScale(new Vector3(0f, 1f, 1f), 0.1f).SetLoops(30, LoopType.Yoyo).OnStepComplete(delegate
		{
			// The face turns each time the coin is edge-on.
			if (n++ % 2 == 0)
			{
				face = !face;
				CoinflipCoinT.SetActive(face);
				CoinflipCoinCT.SetActive(!face);
			}
		}).OnComplete(delegate
		{
			CoinflipCoinT.SetActive(showT);
			CoinflipCoinCT.SetActive(!showT);
			CoinflipMainResult.text = won ? "You won " + Money(theirs) + "!" : "You lost " + Money(mine);
			if (won)
			{
				touchScript.coin1.Play();
				touchScript.CoinflipWon();
			}
			else
			{
				touchScript.lose1.Play();
				touchScript.CoinflipLost();
			}
			CoinflipMainConfirmButton.SetActive(true);
		});
	}

	/// <summary>
	/// The details panel: own = true lists the player's stake, false the opponent's skins.
	/// </summary>
	public void CoinflipMainDetailsShow(bool own)
	{
		CoinflipMainDetails.SetActive(true);
		touchScript.drawConTiles(CoinflipDetailsTiles, own ? c_CurrentPlayer : Infos(c_CurrentOpponentWeps), 0);
	}
}
