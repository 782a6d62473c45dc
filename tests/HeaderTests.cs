/*
 * Checks the header tabs and the screens they lead to by reading the camera object's position and
 * which objects are active after taps. Camera returns the x and y of the object named cameraa,
 * which each test compares with a fixed screen position, e.g. 0,10 for the inventory and 20,10 for
 * the casino menu. The tests also check when a running spin locks the tabs. The rank and ad tests
 * write a save.txt into a new temporary folder before starting Play, so the game boots with a set
 * level or XP.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HeaderTests
{
	static (float, float) Camera(Play p) => (p.Host.Named["cameraa"].transform.position.x, p.Host.Named["cameraa"].transform.position.y);

	[Fact]
	public void EachTabMovesToItsScreen()
	{
		var p = new Play().Do("tap InventoryText", "wait 0.6");
		Assert.Equal((0f, 10f), Camera(p));
		Assert.True(p.Active("Page2"));
		Assert.Equal(("0 items", "1,000", "Player"), (p.Text("ItemsText"), p.Text("InvBalanceText"), p.Text("PlayerName")));
		// The pointer under the tabs sits at -0.0424 for the inventory, compared to four decimals.
		Assert.Equal(-0.0424f, p.Host.Named["headerPointer"].transform.localPosition.x, 4);
		p.Do("tap ContractsText");
		Assert.Equal((0f, 20f), Camera(p));
		Assert.True(p.Active("ContractMenu") && !p.Active("Page2"));
		p.Do("tap CasesText");
		Assert.Equal((0f, 0f), Camera(p));
		Assert.False(p.Active("ContractMenu"));
		p.Do("tap JackpotText");
		Assert.Equal((20f, 10f), Camera(p));
		Assert.True(p.Active("GamblingMenu"));
	}

	[Fact]
	public void CasinoButtonsOpenTheirScreenTheTabReopensItAndBackReturnsToTheMenu()
	{
		var p = new Play().Do("tap JackpotText");
		// Each tuple is a casino button, the back button of its screen, the header title and the
		// camera x and y of that screen.
		foreach (var (button, back, title, x, y) in new[] { ("JackpotButton", "JackpotCoinflipButton", "JACKPOT", 0f, -20f),
			("CoinflipButton", "CoinflipJackpotBackButton", "COINFLIP", 0f, -40f), ("RouletteButton", "RouletteBackButton", "ROULETTE", 0f, -50f),
			("PlayRouletteButton", "RouletteBackButton", "ROULETTE", 0f, -50f), ("ShopButton", "ShopCasinoBack", "SHOP", 30f, 10f),
			("CollectionButton", "CollectionCasinoBack", "COLLECTION", 20f, 0f), ("UpgraderButton", "UpgrBackButton", "UPGRADER", 20f, -10f) }) {
			p.Do("tap " + button);
			Assert.Equal((title, (x, y)), (p.Text("JackpotText"), Camera(p)));
			// Leaving for the cases tab and coming back through the casino tab lands on the same
			// screen, not on the menu.
			p.Do("tap CasesText", "tap JackpotText");
			Assert.Equal((title, (x, y)), (p.Text("JackpotText"), Camera(p)));
			p.Do("tap " + back);
			Assert.Equal(("CASINO", (20f, 10f)), (p.Text("JackpotText"), Camera(p)));
			Assert.True(p.Active("GamblingMenu"));
		}
	}

	[Fact]
	public void ARouletteSpinLocksTheTabsAndACaseSpinOnlyTheCasinoTabWhateverTheOtherLockDoes()
	{
		// During a roulette spin the inventory tab leaves the camera on the roulette screen at
		// 0,-50.
		var p = new Play().Do("tap JackpotText", "tap RouletteButton", "tap Roulette100", "tap RouletteRedButton", "tap RouletteSpinButton", "tap InventoryText");
		Assert.Equal((0f, -50f), Camera(p));
		// Ten seconds later the spin is over and the same tab moves to the inventory.
		p.Do("wait 10", "tap InventoryText");
		Assert.Equal((0f, 10f), Camera(p));
		// The open bet keyboard unlocks the menu on every frame (RouletteRefresh2) while a case spins.
		p.Do("tap JackpotText", "tap RouletteBet", "tap CasesText", "tap selectCaseCaseIcon", "wait 0.4", "tap case1", "wait 0.4", "tap startButton", "wait 1", "tap JackpotText");
		// During the case spin the casino tab does not move the camera, but the inventory tab
		// does.
		Assert.Equal((0f, 0f), Camera(p));
		p.Do("tap InventoryText");
		Assert.Equal((0f, 10f), Camera(p));
		// After the spin the casino tab goes back to the roulette screen, the last casino screen
		// opened.
		p.Do("wait 9", "tap CasesText", "tap startButton", "tap JackpotText");
		Assert.Equal((0f, -50f), Camera(p));
	}

	[Fact]
	public void OneWinCanRaiseTheRankTwiceAndThePopupShowsTheNewRank()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-test-xp-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "save.txt"), "p_xp=245\n");
		var p = new Play(1, folder).Do("tap selectCaseCaseIcon", "wait 0.4", "tap case1", "wait 0.4", "tap startButton", "wait 9.6");
		// One case win from 245 XP lifts the level to 2 with 0 to 8 XP left, and the popup shows
		// the rank of the new level.
		Assert.Equal(2, p.Save.getPlayerLevel());
		Assert.InRange(p.Save.p_xp, 0, 8);
		Assert.True(p.Active("RankupPopup"));
		Assert.Equal("Silver 3", p.Text("RankupText"));
		p.Do("tap RankUpConfirm");
		Assert.False(p.Active("RankupPopup"));
	}

	[Fact]
	public void TheAdBreakClosesOnItsBackgroundOnlyBelowTheSeventhRank()
	{
		// With a fresh save, tapping the ad background closes the break.
		var p = new Play().Do("tap AdBackground");
		Assert.False(p.Active("AdBreak") || p.Active("AdX"));
		string folder = Path.Combine(Path.GetTempPath(), "game-test-ad-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// With p_level=7 in the save, the same tap leaves the ad break open.
		File.WriteAllText(Path.Combine(folder, "save.txt"), "p_level=7\n");
		var q = new Play(1, folder).Do("tap AdBackground");
		Assert.True(q.Active("AdBreak"));
	}
}
