/*
 * Exercises the jackpot screen. Select builds a single command list that opens the given number of
 * cases from the start, goes through the casino menu to the jackpot, opens the selection and picks
 * the first tile a set number of times, then runs it on a seeded Play. Jackpot reaches the
 * JackpotScript, whose JackpotList holds the pot entries; the tests sum their prices and compare
 * their ids with the texts and the save. A round is waited out with about 20 seconds of waits
 * between start and result.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class JackpotTests
{
	// Opens `cases` cases from the start through taps, enters the jackpot from the casino menu,
	// opens the selection and picks the first tile `picks` times.
	static Play Select(int seed, int cases, int picks)
	{
		var c = new List<string> { "tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1" };
		for (int i = 0; i < cases; i++)
			c.AddRange(new[] { "tap startButton", "wait 11", "tap startButton", "wait 1", "tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1" });
		c.AddRange(new[] { "tap JackpotText", "wait 1", "tap JackpotButton", "wait 1", "tap JackpotAddButton" });
		for (int i = 0; i < picks; i++) c.Add("tap JackpotTiles/0");
		return new Play(seed).Do(c.ToArray());
	}

	static JackpotScript Jackpot(Play p) => p.Host.Named["Jackpot"].GetComponent<JackpotScript>();

	[Fact]
	public void PickedSkinsMoveToTheStakeAndBackAndCancelLeavesNothingToStart()
	{
		var p = Select(1, 2, 2);
		// Two picks select two items, and they show as stake tiles instead of selection tiles.
		Assert.Equal(2, p.Game.contractSelectedItems.Count);
		Assert.Contains("JackpotContractTiles/1/itemName", p.Show("JackpotSelect"));
		Assert.DoesNotContain("JackpotTiles/0/itemName", p.Show("JackpotSelect"));
		// Tapping a stake tile moves it back to the selection.
		p.Do("tap JackpotContractTiles/1");
		Assert.Contains("JackpotTiles/0/itemName", p.Show("JackpotSelect"));
		Assert.DoesNotContain("JackpotContractTiles/1/itemName", p.Show("JackpotSelect"));
		// Cancelling with the left button leaves an empty stake, so starting and waiting 20
		// seconds runs no round.
		p.Do("tap JackpotButtonLeft", "tap JackpotStartButton", "wait 20");
		Assert.False(p.Active("JackpotSelect"));
		Assert.Equal("0/50", p.Text("JackpotSkinsAmount"));
		Assert.True(p.Active("JackpotButtonPanel"));
		Assert.Equal(0, p.Save.s_totalJackpot);
	}

	[Fact]
	public void AWonRoundGivesThePlayerTheWholePotAndConfirmResetsTheScreen()
	{
		var p = Select(5, 3, 2).Do("tap JackpotButtonRight");
		Assert.Equal("2/50", p.Text("JackpotSkinsAmount"));
		// Before any bot joins, the player's skins are the whole pot, so the chance is 100%.
		Assert.Equal("Chance: 100%", p.Text("JackpotChance"));
		Assert.Equal("Total: $" + Jackpot(p).JackpotList.Sum(o => o.price).ToString("F"), p.Text("JackpotTotalPrice"));
		// One difficulty tap shows 2, and after 6 seconds bots have added entries beyond the
		// player's two.
		p.Do("tap JackpotDiffButton", "tap JackpotStartButton", "wait 6");
		Assert.Equal("Difficulty: 2", p.Text("JackpotDiffText"));
		Assert.True(p.Game.jackpotSpinning);
		Assert.True(Jackpot(p).JackpotList.Count > 2);
		p.Do("wait 14");
		Assert.False(p.Game.jackpotSpinning);
		Assert.StartsWith("You won", p.Text("JackpotResultText"));
		// The pot ids are taken before confirm resets the screen.
		var pot = Jackpot(p).JackpotList.Select(o => o.id).OrderBy(i => i).ToList();
		Assert.Equal(1, p.Save.s_totalJackpotwin);
		p.Do("tap JackpotConfirmButton");
		Assert.Equal("0/50", p.Text("JackpotSkinsAmount"));
		Assert.Equal("Chance: 0%", p.Text("JackpotChance"));
		Assert.Equal("Total: $0.00", p.Text("JackpotTotalPrice"));
		Assert.True(p.Active("JackpotButtonPanel"));
		// Skip(1) drops the one skin that stayed out of the pot, first in the save; the rest must
		// be exactly the pot.
		Assert.Equal(pot, new Play(1, p.Folder).Save.gameSave.Skip(1).Select(o => o.id).OrderBy(i => i));
	}

	[Fact]
	public void ALostRoundTakesTheStakeAndCountsIt()
	{
		var p = Select(1, 3, 2).Do("tap JackpotButtonRight");
		double stake = Jackpot(p).JackpotList.Sum(o => o.price);
		p.Do("tap JackpotDiffButton", "tap JackpotStartButton", "wait 20", "tap LabelGambling");
		Assert.StartsWith("You lost", p.Text("JackpotResultText"));
		// Only the unpicked third skin remains after the loss.
		Assert.Single(p.Save.gameSave);
		// The gambling stats tab shows one jackpot loss and the lost stake formatted to two
		// decimals.
		Assert.Equal("1", p.Text("t_GamblingText[4]"));
		Assert.Equal("$" + stake.ToString("F"), p.Text("t_GamblingText[2]"));
	}

	[Fact]
	public void TheBackgroundPagesABigPotAndWrapsToTheFirstPage()
	{
		// Five difficulty taps let the pot grow past 16 entries within 10 seconds.
		var p = Select(1, 4, 4).Do("tap JackpotButtonRight", "tap JackpotDiffButton", "tap JackpotDiffButton", "tap JackpotDiffButton",
			"tap JackpotDiffButton", "tap JackpotDiffButton", "tap JackpotStartButton", "wait 10");
		Assert.True(Jackpot(p).JackpotList.Count > 16);
		// One background tap pages to tile 16, and a second tap shows tile 0 again.
		p.Do("tap JackpotBackgroundCollider");
		Assert.Contains("JackpotListTiles/16/itemName", p.Show("JackpotBox"));
		p.Do("tap JackpotBackgroundCollider");
		Assert.Contains("JackpotListTiles/0/itemName", p.Show("JackpotBox"));
	}

	[Fact]
	public void NoKnifePlaceholderIsAGamblingSkin()
	{
		var p = new Play();
		// None of these ids may pass as a gambling skin, while a skin drawn for a bot offer does.
		foreach (int id in new[] { 455, 456, 457, 458, 490, 572, 592, 642, 740, 790 })
			Assert.False(Jackpot(p).JackpotCheckSkin(id));
		Assert.True(Jackpot(p).JackpotCheckSkin(p.Game.c_CflipWeapons[0][0].id2));
	}
}
