/*
 * Drives the coinflip screens through tap and wait commands on a seeded Play, then checks the
 * shown texts, the details tiles and the save counters. Lobby replays two case openings so the
 * player owns skins to stake, then reaches the coinflip lobby through the casino menu. Tiles
 * reduces a container's Show dump to its tile lines with the container path cut off, so the tiles
 * of two containers can be compared line for line. Each test uses one seed, and the bot offers and
 * flip results it asserts follow from it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinflipTests
{
	// Two skins from two cases, then the coinflip lobby.
	static Play Lobby(int seed) => new Play(seed).Do("tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1",
		"tap startButton", "wait 11", "tap startButton", "wait 1", "tap startButton", "wait 11", "tap startButton", "wait 1",
		"tap JackpotText", "wait 1", "tap CoinflipButton", "wait 1");

	/// <summary>
	/// Splits the dump into non-empty lines and keeps only what follows the container name in each,
	/// e.g. "X/co_Tiles/0/itemName: A" becomes "/0/itemName: A".
	/// </summary>
	static string Tiles(Play p, string box) => string.Join("\n", p.Show(box).Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Substring(l.IndexOf(box) + box.Length)));

	[Fact]
	public void WinningAJoinedOfferPaysTheSkinsAndValueThePopupShowed()
	{
		// Seed 4, joining the first lobby offer; the join popup's value must equal the value the
		// lobby listed for that offer.
		var p = Lobby(4).Do("tap c_JoinButton0");
		string value = p.Text("co_Value"), skins = Tiles(p, "co_Tiles");
		Assert.Equal(p.Text("c_OfferValue[0]"), value);
		// Joins with the first inventory tile and keeps the resulting contract tiles as the
		// player's stake.
		string stake = Tiles(p.Do("tap CoinflipOfferJoinButton", "tap CoinflipTiles/0"), "CoinflipContractTiles");
		// The T and CT triggers switch the details list between the two sides: T shows the offer's
		// skins and CT the player's stake.
		p.Do("tap CoinflipButtonRight", "tap CoinCTIcon", "tap CoinflipSideAcceptButton", "tap CoinflipTriggerT");
		Assert.Equal(skins, Tiles(p, "CoinflipDetailsTiles"));
		p.Do("tap CoinflipTriggerCT");
		Assert.Equal(stake, Tiles(p, "CoinflipDetailsTiles"));
		p.Do("tap CoinflipMainDetailsButton", "tap CoinflipMainStartButton", "wait 4");
		Assert.Equal("You won " + value + "!", p.Text("CoinflipMainResult"));
		// The two opened skins stay (the staked one is returned) and every skin of the won offer
		// is added, one per itemName line.
		Assert.Equal(2 + skins.Split('\n').Count(l => l.Contains("/itemName:")), p.Save.gameSave.Count);
		Assert.Equal(value, "$" + p.Save.s_totalCoinflipearn.ToString("F"));
		Assert.Equal((1, 1, 0), (p.Save.s_totalCoinflip, p.Save.s_totalCoinflipwin, p.Save.s_totalCoinfliplose));
		// After the win, the first lobby slot holds a different offer value.
		Assert.NotEqual(value, p.Text("c_OfferValue[0]"));
		p.Do("tap CoinflipMainConfirmButton");
		Assert.False(p.Active("CoinflipMain") || p.Active("co_Confirm"));
	}

	[Fact]
	public void LosingACreatedFlipAgainstAMatchingBotRemovesTheStake()
	{
		var p = Lobby(1);
		string lobby = p.Show("c_OfferValue[0]");
		p.Do("tap CoinflipCreateButton", "tap CoinflipButtonRight");
		// With nothing picked, the right button does not open the flip screen.
		Assert.False(p.Active("CoinflipMain"));
		p.Do("tap CoinflipTiles/0", "tap CoinflipTiles/0", "tap CoinflipButtonRight", "tap CoinflipSideAcceptButton");
		// Accepting before a side is chosen does not start the game.
		Assert.False(p.Active("CoinflipMainGame"));
		// Keeps the staked unique ids so they can be looked up in the reloaded save at the end.
		var stake = p.Host.Named["coinflipScript"].GetComponent<CoinflipScript>().c_CurrentPlayer.Select(s => s.uniqueid).ToList();
		string value = p.Text("CoinflipSelectValue");
		p.Do("tap CoinTIcon", "tap CoinflipSideAcceptButton");
		// Reads the last word of the T text as a percent; 40 to 60 means the bot's stake is close
		// to the player's.
		Assert.InRange(double.Parse(p.Text("CoinflipTText").Split(' ').Last().TrimEnd('%')), 40, 60);
		p.Do("tap CoinflipMainStartButton", "wait 4");
		Assert.Equal("You lost " + value, p.Text("CoinflipMainResult"));
		Assert.Equal(value, "$" + p.Save.s_totalCoinfliplost.ToString("F"));
		Assert.Equal((1, 0, 1), (p.Save.s_totalCoinflip, p.Save.s_totalCoinflipwin, p.Save.s_totalCoinfliplose));
		// Creating a flip leaves the lobby's first offer unchanged.
		Assert.Equal(lobby, p.Show("c_OfferValue[0]"));
		p.Do("tap CoinflipMainConfirmButton");
		// Confirm returns the camera to the coinflip screen at y -40.
		Assert.Equal(-40, Camera.main.transform.position.y);
		// A fresh Play on the same folder reloads the save, and none of the staked ids remain in
		// it.
		Assert.DoesNotContain(new Play(1, p.Folder).Save.gameSave, s => stake.Contains(s.uniqueid));
	}

	[Fact]
	public void EveryBotOfferIsDrawnInsideOnePriceBand()
	{
		// Each row is a lower and an upper price bound, and both bounds are exclusive in the check
		// below.
		float[,] bands = { { 0.01f, 10f }, { 0.2f, 50f }, { 0.5f, 200f }, { 1f, 500f }, { 5f, 6000f } };
		for (int seed = 1; seed < 4; seed++)
		{
			var p = new Play(seed);
			var pricez = p.Host.Named["pricedata"].GetComponent<prices>();
			for (int i = 0; i < 6; i++)
			{
				// Index into p_price: quality2 of 5 or more adds 5, then 4 - quality2 % 5, so
				// quality2 0 gives index 4 and quality2 7 gives 5 + 4 - 2 = 7.
				var drawn = p.Game.c_CflipWeapons[i].Select(w => pricez.PricesDatabase[w.id2].p_price[(w.quality2 >= 5 ? 5 : 0) + 4 - w.quality2 % 5]).ToList();
				Assert.Equal(p.Game.c_CflipPlayers[i].PItems, drawn.Count);
				// Every price of one offer must lie strictly inside the same band.
				Assert.Contains(Enumerable.Range(0, 5), b => drawn.All(x => x > bands[b, 0] && x < bands[b, 1]));
			}
		}
	}
}
