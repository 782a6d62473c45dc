/*
 * Drives the game through scripted taps and waits on a Play harness, then checks the upgrader
 * screen against the save and the databases. It covers the empty state, the target picked for a
 * selected skin, the multiplier buttons, the refresh cooldown, the fake timer, a skin without a
 * price, and an upgrade's win or loss. Helpers read UI text by object path and look prices up in
 * the pricedata object. Picking and Chosen build on each other, so several tests start from one
 * skin opened from a case and then selected.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UpgraderTests
{
	// A skin from a case opened through the taps, the upgrader's inventory open.
	static Play Picking() => new Play().Do("tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1", "tap startButton",
		"wait 11", "tap startButton", "wait 1", "tap UpgraderButton", "wait 1", "tap UpgrLeftItemBackground");

	/// <summary>
	/// Selects the first inventory tile and confirms it, which leaves the skin on the left and a
	/// target on the right.
	/// </summary>
	static Play Chosen() => Picking().Do("tap UpgrInventoryTiles/0", "tap UpgrSelectConfirmButton");

	// An object under a named one, by path.
	static GameObject Part(Play p, string path)
	{
		// The first segment is looked up in Host.Named. Each later segment must be a direct child
		// with that name, and First throws if none matches.
		string[] names = path.Split('/');
		Transform t = p.Host.Named[names[0]].transform;
		foreach (string n in names.Skip(1)) t = t.Cast<Transform>().First(c => c.name == n);
		return t.gameObject;
	}

	static string Text(Play p, string path) => Part(p, path).GetComponent<TextMesh>().text;

	/// <summary>
	/// Indexes p_price by StatTrak and wear. A StatTrak skin at worn 2 reads slot 5 + 4 - 2 = 7,
	/// and a plain skin at worn 0 reads slot 4.
	/// </summary>
	static double Price(Play p, saveInfo s) =>
		p.Host.Named["pricedata"].GetComponent<prices>().PricesDatabase[s.id].p_price[(s.stattrak ? 5 : 0) + 4 - s.worn];

	// The target on the right, as the save would hold it.
	static double Target(Play p, out string name)
	{
		// Dropping the StatTrak™ prefix and joining name and skin with " | " gives the form that
		// the upgrade test compares with WeaponsDatabase names.
		name = Text(p, "UpgrRightItemIcon/itemName").Replace("StatTrak™ ", "") + " | " + Text(p, "UpgrRightItemIcon/itemSkin");
		// Substring(1) drops the leading symbol of the price text. The invariant culture keeps the
		// decimal point parsing the same in any locale.
		return double.Parse(Text(p, "UpgrRightItemIcon/itemPrice").Substring(1), CultureInfo.InvariantCulture);
	}

	[Fact]
	public void OpeningShowsAnEmptyUpgraderWithTheFirstChance()
	{
		var p = new Play().Do("tap UpgraderButton", "wait 1");
		Assert.Equal("POSSIBLE\n\n\n\n\n\nREWARDS", p.Text("UpgrRightItemText"));
		Assert.Equal("VERY HIGH", p.Text("UpgrChancesText"));
		Assert.Equal("63%", p.Text("UpgrPercentText"));
		Assert.True(p.Active("UpgrUpgradeGray"));
		Assert.False(p.Active("UpgrConfirmButton"));
		Assert.False(p.Active("UpgrLeftItemIcon"));
	}

	[Fact]
	public void ChosenSkinGetsATargetAtOneAndAHalfTimesItsPrice()
	{
		var p = Picking();
		saveInfo skin = p.Save.gameSave.Single();
		string name = p.Items.WeaponsDatabase[skin.id].name;
		Assert.StartsWith(Text(p, "UpgrInventoryTiles/0/itemName"), name);
		Assert.True(p.Active("UpgrSelectConfirmGray"));
		p.Do("tap UpgrInventoryTiles/0");
		Assert.True(Part(p, "UpgrInventoryTiles/0/itemHighlight").activeSelf);
		Assert.False(p.Active("UpgrSelectConfirmGray"));
		p.Do("tap UpgrSelectConfirmButton");
		Assert.EndsWith(Text(p, "UpgrLeftItemIcon/itemSkin"), name);
		double input = Price(p, skin), target = Target(p, out _);
		// The target sits near 1.5 times the input price. The chance is 95 divided by that ratio,
		// so exactly 1.5 gives 63.3, shown as 63%.
		Assert.InRange(target / input, 1.39, 1.61);
		Assert.Equal((input / target * 95).ToString("N0") + "%", p.Text("UpgrPercentText"));
		Assert.False(p.Active("UpgrUpgradeGray"));
	}

	[Theory]
	[InlineData("UpgrMultx20", "HIGH", 1.75, 2.25)]
	[InlineData("UpgrMultx50", "MEDIUM", 4.25, 5.75)]
	[InlineData("UpgrMultx100", "LOW", 9, 11)]
	public void MultiplierMovesTheTargetAndChance(string button, string chances, double low, double high)
	{
		var p = Chosen().Do("tap " + button);
		double input = Price(p, p.Save.gameSave.Single()), target = Target(p, out _);
		Assert.Equal(chances, p.Text("UpgrChancesText"));
		// Each band centres on a ratio of 2, 5 or 10, with 0.01 of slack for the rounded price
		// text.
		Assert.InRange(target / input, low - 0.01, high + 0.01);
		Assert.Equal((input / target * 95).ToString("N0") + "%", p.Text("UpgrPercentText"));
	}

	[Fact]
	public void RefreshRerollsAfterItsCountdown()
	{
		var p = Chosen();
		Target(p, out string before);
		p.Do("tap UpgrRefreshButton");
		Target(p, out string after);
		Assert.NotEqual(before, after);
		// A tap starts a cooldown shown as 2.0s. A second tap one second later must leave the
		// target alone, and after that wait the timer reads 0.9s.
		Assert.Equal("2.0s", p.Text("UpgrRefreshTimer"));
		Assert.False(p.Active("UpgrRefreshIcon"));
		p.Do("wait 1", "tap UpgrRefreshButton");
		Target(p, out string same);
		Assert.Equal(after, same);
		Assert.Equal("0.9s", p.Text("UpgrRefreshTimer"));
		// Another 1.1 seconds ends the cooldown, bringing the refresh icon back and hiding the
		// timer.
		p.Do("wait 1.1");
		Assert.True(p.Active("UpgrRefreshIcon"));
		Assert.False(p.Active("UpgrRefreshTimer"));
	}

	[Fact]
	public void FakeTimerCountsDownToZero()
	{
		// Two calls with a short wait between them, then 9.5 seconds, leave the display at 0:47.
		// Twenty more seconds take it to 0:27, one count per second.
		var p = new Play().Do("call u_RefreshFakeTimer", "wait 0.1", "call u_RefreshFakeTimer", "wait 9.5");
		Assert.Equal("0:47", p.Text("UpgrRefreshTimer"));
		p.Do("wait 20");
		Assert.Equal("0:27", p.Text("UpgrRefreshTimer"));
	}

	[Fact]
	public void ASkinWithNoPriceHasNoUpgrades()
	{
		var p = new Play();
		p.Save.gameSave.Add(new saveInfo(1, 134, 0, 2, true));   // no StatTrak price
		p.Do("tap UpgraderButton", "wait 1", "tap UpgrLeftItemBackground", "tap UpgrInventoryTiles/0", "tap UpgrSelectConfirmButton");
		Assert.Equal("NO UPGRADES\n\n\n\n\n\nAVAILABLE", p.Text("UpgrRightItemText"));
		Assert.True(p.Active("UpgrUpgradeGray"));
	}

	// The outcome draws from the upgrader's own System.Random, seeded here: 0.249 wins at ~68 %, 0.726 loses at ~10 %.
	[Theory]
	[InlineData(1, "UpgrMultx15", true)]
	[InlineData(0, "UpgrMultx100", false)]
	public void UpgradeReplacesTheSkinOrBurnsItAndConfirmResets(int ticket, string button, bool wins)
	{
		var p = Chosen().Do("tap " + button);
		// The seeded Random replaces the private u_Ticket field after the multiplier is chosen and
		// before the upgrade tap, so the draw uses this seed.
		typeof(touchHandler).GetField("u_Ticket", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p.Game, new System.Random(ticket));
		int xp = p.Save.p_xp;
		Target(p, out string target);
		p.Do("tap UpgrUpgradeButton", "wait 1");
		// While the outcome plays, both the confirm and back buttons stay grayed out.
		Assert.True(p.Active("UpgrConfirmGray"));
		Assert.True(p.Active("UpgrBackGray"));
		p.Do("wait 6");
		var icon = p.Host.Named["UpgrWeaponIcon"].GetComponent<SpriteRenderer>().sprite.name;
		// A win leaves only the target in the save and adds 4 xp. A loss empties the save, shows
		// the coal icon and adds 5 xp.
		Assert.Equal(wins ? 1 : 0, p.Save.gameSave.Count);
		if (wins) {
			saveInfo won = p.Save.gameSave.Single();
			Assert.Equal(p.Items.WeaponsDatabase[won.id].name, target);
			Assert.Equal(p.Items.WeaponsDatabase[won.id].sprite, icon);
			Assert.Equal(xp + 4, p.Save.p_xp);
		} else {
			Assert.Equal("coalIcon", icon);
			Assert.Equal(xp + 5, p.Save.p_xp);
		}
		Assert.False(p.Active("UpgrConfirmGray"));
		// Confirming and reopening the inventory resets the right side. Tile 0 is active only when
		// the won skin remains.
		p.Do("tap UpgrConfirmButton", "wait 1.1", "tap UpgrLeftItemBackground");
		Assert.False(p.Active("UpgrWeaponIcon"));
		Assert.Equal("POSSIBLE\n\n\n\n\n\nREWARDS", p.Text("UpgrRightItemText"));
		Assert.True(p.Active("UpgrUpgradeButton"));
		Assert.Equal(wins, Part(p, "UpgrInventoryTiles/0").activeSelf);
		if (wins) Assert.StartsWith(Text(p, "UpgrInventoryTiles/0/itemName").Replace("StatTrak™ ", ""), target.Replace("StatTrak™ ", ""));
	}
}
