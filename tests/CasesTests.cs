/*
 * Scripted runs of the case-opening game check that picking a container and spinning add a skin of
 * the right pool to the inventory and the save. They also check that the start button and picker
 * react only at the right moments, and that the inventory screen pages, filters, sells and
 * discards. Each test builds a Play, feeds it tap and wait steps by object name, then reads texts,
 * active flags, the save and the weapons database. Pick and Spin are the shared step lists for
 * choosing a box and running one opening. Persistence is checked by building a second Play on the
 * same folder.
 */
using DG.Tweening;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CasesTests
{
	/// <summary>
	/// box is a picker object name: case1 to case25, spec1 to spec4 or souvenir1 to souvenir8.
	/// </summary>
	static string[] Pick(string box) => new[] { "tap selectCaseCaseIcon", "wait 0.4", "tap " + box, "wait 0.4" };
	/// <summary>
	/// The 9.6 s wait must outlast the spin, since callers read the win right after; TheStartButton
	/// test already sees the win screen 9.1 s after start.
	/// </summary>
	static readonly string[] Spin = { "tap startButton", "wait 9.6" };

	// The crate that refreshCases gets from case1…case25, spec1…spec4, souvenir1…souvenir8.
	static readonly int[] Crates = { 0, 5, 1, 10, 14, 6, 2, 12, 9, 11, 7, 13, 3, 4, 8, 22, 24, 31, 32, 33, 34, 37, 38, 39, 40,
		23, 30, 35, 36, 15, 16, 17, 18, 19, 20, 21, 41 };

	[Fact]
	public void OpeningACaseAddsTheWonSkinToTheInventoryAndTheSave()
	{
		var p = new Play().Do("tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1");
		// These are case1's drops sorted by quality. The preview row 0 holds the lowest one's name
		// up to " |", and one extra row at index drops.Count starts with ★.
		var drops = p.Items.WeaponsDatabase.Where(w => w.crate == 0).OrderBy(w => w.quality).ToList();
		string preview = p.Show("possibledrops");
		Assert.Contains("possibledrops/0/itemName: " + drops[0].name.Split(" |")[0] + "\n", preview);
		Assert.Contains("possibledrops/" + drops.Count + "/itemName: ★", preview);
		// Entry 288's short name is what the case icon shows once case1 is picked.
		Assert.Equal("caseicon/itemName: " + p.Items.WeaponsDatabase[288].name.Split(" |")[0] + "\n", p.Show("caseicon/itemName"));
		// An 11 s wait, longer than Spin, so the win has surely shown.
		p.Do("tap startButton", "wait 11");
		Assert.Single(p.Save.gameSave);
		var won = p.Save.gameSave[0];
		Assert.Equal(0, p.Items.WeaponsDatabase[won.id].crate);
		Assert.StartsWith(p.Items.WeaponsDatabase[won.id].name, p.Text("winFooter"));
		// The price suffix ends in two decimals, as in " - $19.51".
		Assert.Matches(@" - \$\d+\.\d\d$", p.Text("winWorn"));
		Assert.Equal(1, p.Save.s_totalOpened[0]);
		// A tap after the win closes it and puts the button label back.
		p.Do("tap startButton", "wait 1");
		Assert.Equal("Open Case", p.Text("startButtonText"));
		Assert.False(p.Active("winScreen"));
		Assert.Contains("1 items", p.Text("ItemsText"));
		// A second Play on the same folder reloads the save, which proves the win was written out.
		var again = new Play(2, p.Folder);
		Assert.Equal(won.id, again.Save.gameSave.Single().id);
	}

	[Fact]
	public void EveryContainerLandsASkinOfItsOwnCrateOrKnifePool()
	{
		var p = new Play(3);
		for (int i = 0; i < Crates.Length; i++) {
			// i from 0 to 24 maps to case1 to case25, 25 to 28 to spec(i−24), and 29 to 36 to
			// souvenir(i−28); for example, i = 30 gives souvenir2.
			string box = i < 25 ? "case" + (i + 1) : i < 29 ? "spec" + (i - 24) : "souvenir" + (i - 28);
			p.Do(Pick(box)).Do(Spin);
			var won = p.Save.gameSave.Last();
			var w = p.Items.WeaponsDatabase[won.id];
			// A knife (quality 6) may carry crate −1 instead of the box's own crate.
			Assert.True(w.crate == Crates[i] || w.crate == -1 && w.quality == 6, box + " gave " + w.name);
			Assert.Equal((won.stattrak ? "StatTrak™ " : "") + w.name, p.Text("winFooter"));
			p.Do("tap startButton", "wait 0.1");
		}
		Assert.Equal(Crates.Length, p.Save.gameSave.Count);
		// Each of the 25 cases was opened once, so the first 25 counters are all 1.
		Assert.True(p.Save.s_totalOpened.Take(25).All(n => n == 1));
		Assert.Equal((25, 4, 8), (p.Save.s_totalCase, p.Save.s_totalSpecial, p.Save.s_totalSouvenir));
	}

	[Fact]
	public void AStatTrakKnifeLandsAsOneFromTheCasesPool()
	{
		// The test relies on the run built by Play(276) landing a StatTrak knife from case1.
		var p = new Play(276).Do(Pick("case1")).Do(Spin);
		var won = p.Save.gameSave.Single();
		var w = p.Items.WeaponsDatabase[won.id];
		Assert.True(won.stattrak && won.quality == 6 && w.collection == 41);
		Assert.Equal("StatTrak™ " + w.name, p.Text("winFooter"));
		// The price column is 9 − worn: worn 0 reads p_price[9], and worn 4 reads p_price[5].
		Assert.EndsWith(" - $" + p.Game.pricedata.GetComponent<prices>().PricesDatabase[won.id].p_price[9 - won.worn].ToString("F"), p.Text("winWorn"));
		Assert.Equal(1, p.Save.s_totalStattrak);
	}

	[Fact]
	public void TheStartButtonIsBlockedBeforeAPickAndUntilTheWinFlashEnds()
	{
		// With nothing picked, the start tap must open nothing, so the case count stays 0.
		var p = new Play().Do("tap startButton");
		Assert.Equal(0, p.Save.s_totalCase);
		// Four seconds in, the spin is still running: at least three strip tiles show, all with x
		// between −3 and 4.
		p.Do(Pick("case3")).Do("tap startButton", "wait 4");
		Transform strip = p.Host.Named["dropStrip"].transform;
		var shown = Enumerable.Range(0, strip.childCount).Select(strip.GetChild).Where(t => t.gameObject.activeSelf).ToList();
		Assert.True(shown.Count >= 3 && shown.All(t => t.position.x > -3 && t.position.x < 4));
		p.Do("tap startButton", "wait 5.1");
		Assert.True(p.Active("winScreen") && p.Active("white"));
		// A tap during the white flash is ignored; only after a further 0.5 s does a tap close the
		// win.
		p.Do("tap startButton");
		Assert.True(p.Active("winScreen"));
		p.Do("wait 0.5", "tap startButton");
		Assert.False(p.Active("winScreen"));
		// The ignored taps counted nothing, so the total is one.
		Assert.Equal(1, p.Save.s_totalCase);
	}

	[Fact]
	public void EachShowingOfTheWinLeavesOneEndlessTurnPerSeal()
	{
		// The win is shown twice. DOKill returns how many tweens it killed, so 1 means each
		// showing left no extra endless turn behind.
		var p = new Play().Do(Pick("case1")).Do(Spin).Do("tap startButton", "wait 1").Do(Spin).Do("wait 1");
		Assert.Equal(1, p.Host.Named["smallSeal"].transform.DOKill());
		Assert.Equal(1, p.Host.Named["bigSeal"].transform.DOKill());
	}

	[Fact]
	public void ThePickerOpensAndClosesByItsIconCrossBackgroundAndACase()
	{
		// case2 is tapped while the picker is closed, and after that the picker must still open
		// normally.
		var p = new Play().Do("tap case2", "tap selectCaseCaseIcon", "wait 1");
		Assert.True(p.Active("fade"));
		p.Do("tap fadeX", "wait 1");
		Assert.False(p.Active("fade"));
		p.Do("tap selectCaseCaseIcon", "wait 1", "tap fade", "wait 1");
		Assert.False(p.Active("fade"));
		// Picking spec1 closes the picker and sets the icon from entry 524.
		p.Do("tap selectCaseCaseIcon", "wait 1", "tap spec1", "wait 1");
		Assert.False(p.Active("fade"));
		Assert.Equal("caseicon/itemName: " + p.Items.WeaponsDatabase[524].name.Split(" |")[0] + "\n", p.Show("caseicon/itemName"));
	}

	// 13 skins: uniqueid id quality worn stattrak. Rifles (type 2): ids 3, 9; StatTrak: ids 3, 9, 15; rarity 3: ids 4, 9, 15.
	static Play Inventory() {
		// Each call gets a fresh temp folder, so runs don't share a save.
		string folder = Path.Combine(Path.GetTempPath(), "game-test-inv-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// Only uniqueid 12 has a non-zero worn (4), and uniqueids 2, 8 and 13 are the StatTrak
		// records.
		File.WriteAllText(Path.Combine(folder, "save.txt"), "openedCases=13\ngameSave=1 2 2 0 0;2 3 2 0 1;3 4 3 0 0;4 5 4 0 0;5 6 5 0 0;6 7 2 0 0;7 8 2 0 0;" +
			"8 9 3 0 1;9 10 4 0 0;10 11 5 0 0;11 12 2 0 0;12 14 2 4 0;13 15 3 0 1\n");
		return new Play(1, folder).Do("tap InventoryText");
	}

	[Fact]
	public void InventoryPagesByTwelveAndEachFilterNarrowsTheList()
	{
		var p = Inventory();
		// 13 items at twelve a page give 2 pages, with one tile on page 2.
		Assert.Equal(("Page 1/2", "13 items"), (p.Text("PageText"), p.Text("ItemsText")));
		Assert.False(p.Active("FadeLeft"));
		Assert.Contains("InventoryTiles/10/itemName: Hornet 10", p.Show("InventoryTiles"));
		p.Do("tap FadeRight");
		Assert.Equal("Page 2/2", p.Text("PageText"));
		// The lone page-2 tile is keyed 12, so tile keys keep counting across pages.
		Assert.Equal("InventoryTiles/12/itemName: Torrent", p.Show("InventoryTiles").Split('\n')[0]);
		Assert.False(p.Active("FadeRight"));
		p.Do("tap FadeLeft", "tap FilterQualityMain", "tap FilterQuality/FilterQuality2");
		// FilterQuality2 is the StatTrak filter: 3 skins, which fit on one page.
		Assert.Equal(("Stattraks", "3 items", "Page 1/1"), (p.Text("FilterQualityText"), p.Text("ItemsText"), p.Text("PageText")));
		Assert.Contains("StatTrak™ Talon AR", p.Show("InventoryTiles"));
		p.Do("tap FilterQualityMain1", "tap FilterQuality1/FilterQuality3");
		// Rifles and StatTrak together: ids 3 and 9 are both, giving 2.
		Assert.Equal(("Rifles", "2 items"), (p.Text("FilterQualityText1"), p.Text("ItemsText")));
		p.Do("tap FilterQualityMain", "tap FilterQuality/FilterQuality1", "tap FilterQualityMain2", "tap FilterQuality2/FilterQuality5");
		// The rarity-3 skins are ids 4, 9 and 15, and with Rifles still set only id 9 is left.
		Assert.Equal(("Purple", "1 items"), (p.Text("FilterQualityText2"), p.Text("ItemsText")));
		p.Do("tap FilterQualityMain1", "tap FilterQuality1/FilterQuality1");
		// Clearing the type filter leaves all 3 rarity-3 skins.
		Assert.Equal(("Type", "3 items"), (p.Text("FilterQualityText1"), p.Text("ItemsText")));
		p.Do("tap FilterQualityMain2", "tap FilterQuality2/FilterQuality8");
		// Rarity option 8 matches none of the 13, so the info text shows for the empty list.
		Assert.Equal("0 items", p.Text("ItemsText"));
		Assert.True(p.Active("InventoryInfoText"));
	}

	[Fact]
	public void DetailsShowTheSkinSellPaysTenGemsADollarAndDiscardPaysNothing()
	{
		var p = Inventory().Do("tap InventoryTiles/5");
		// $19.51 at ten gems a dollar is 195.1, shown as 195. The balance after selling reads
		// 1,195.
		Assert.Equal(("Breaker 12 | Ivory Scale", "Factory New", "Shotgun", "$19.51", "195"),
			(p.Text("ItemName"), p.Text("QualityText"), p.Text("TypeText"), p.Text("PriceText"), p.Text("InvSellNumber")));
		// The collection name is kept to compare with the case icon once case1 is picked.
		string collection = p.Text("CaseName");
		p.Do("tap InvSellButton");
		Assert.False(p.Active("InventoryDetails"));
		Assert.Equal(("12 items", "1,195"), (p.Text("ItemsText"), p.Text("InvBalanceText")));
		p.Do("tap InventoryTiles/2");
		Assert.Equal(("Factory New (Stattrak)", "Rifle"), (p.Text("QualityText"), p.Text("TypeText")));
		// Tile 12 is the worn 4 record: Battle-Scarred at $0.06 and not sellable, so the sell tap
		// leaves 12 items.
		p.Do("tap invX", "tap InventoryTiles/12");
		Assert.Equal(("Battle-Scarred", "$0.06"), (p.Text("QualityText"), p.Text("PriceText")));
		Assert.True(p.Active("InvSellCantSell") && !p.Active("InvSellText"));
		p.Do("tap InvSellButton");
		Assert.Equal("12 items", p.Text("ItemsText"));
		// Discarding removes the skin but pays nothing, so the balance stays 1195.
		p.Do("tap InvRemoveButton");
		Assert.Equal(("11 items", 1195), (p.Text("ItemsText"), p.Save.p_currentGem));
		p.Do(Pick("case1"));
		Assert.Equal("caseicon/itemName: " + collection + "\n", p.Show("caseicon/itemName"));
		// Reloading shows that both the sale and the discard were saved.
		var again = new Play(1, p.Folder);
		Assert.Equal((11, 1195), (again.Save.gameSave.Count, again.Save.p_currentGem));
		Assert.DoesNotContain(again.Save.gameSave, s => s.uniqueid == 5 || s.uniqueid == 12);
	}
}
