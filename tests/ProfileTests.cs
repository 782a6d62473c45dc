/*
 * Checks the profile, nickname, avatar and statistics pages and the saving of play time by
 * tapping, typing and waiting on a Play. Some tests start a second Play on the same folder to read
 * what was written to disk. OpenCase is the command list for one case opening from the start.
 * Camera reads the full position of the cameraa object, whose z is -9 on every screen checked
 * here. The last two tests call scene methods by name or set fields and save data directly to
 * reach paths that taps do not.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	static readonly string[] OpenCase = { "tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1", "tap startButton", "wait 11", "tap startButton", "wait 1" };

	static Vector3 Camera(Play p) => p.Host.Named["cameraa"].transform.position;

	[Fact]
	public void BootRunsWithoutErrorsAndSavesEachPlayMinute()
	{
		// At 59.5 seconds no minute has been counted yet.
		var p = new Play().Do("wait 59.5");
		Assert.Equal("1,000", p.Text("InvBalanceText"));
		Assert.Equal(0, p.Save.s_totalTime);
		p.Do("wait 0.5");
		// Half a second later a reload reads one minute, so the counter was counted and written at
		// the 60-second mark.
		Assert.Equal(1, new Play(1, p.Folder).Save.s_totalTime);
	}

	[Fact]
	public void ANewNicknameIsCutTo16KeptWhenEmptyAndShownAfterARestart()
	{
		// Twenty letters are typed and the first sixteen are kept.
		var p = new Play().Do("tap InventoryText", "tap PlayerAvatar", "tap NameChangeStripe", "type ABCDEFGHIJKLMNOPQRST", "done", "tap NamechangeConfirm");
		Assert.Equal("Change Nickname - ABCDEFGHIJKLMNOP", p.Text("ChangeNickname"));
		// An empty name keeps the previous nickname.
		p.Do("tap NameChangeStripe", "type ", "done", "tap NamechangeConfirm");
		Assert.Equal("Change Nickname - ABCDEFGHIJKLMNOP", p.Text("ChangeNickname"));
		var again = new Play(1, p.Folder).Do("tap InventoryText");
		Assert.Equal("ABCDEFGHIJKLMNOP", again.Text("PlayerName"));
	}

	[Fact]
	public void TheProfileOpensFromInventoryOrCasinoMenuAndHomeGoesBack()
	{
		var p = new Play().Do("tap InventoryText", "tap PlayerAvatar");
		// The profile sits at camera 10,10; home returns to the inventory at 0,10.
		Assert.Equal(new Vector3(10, 10, -9), Camera(p));
		Assert.True(p.Active("Page4") && p.Active("HeaderProfile") && p.Active("ProfilePage") && !p.Active("Page2"));
		p.Do("tap RanksText");
		Assert.True(p.Active("RanksPage") && !p.Active("ProfilePage"));
		p.Do("tap OptionsText", "tap homeIcon");
		Assert.True(p.Active("ProfilePage") && p.Active("Page2") && p.Active("HeaderMain") && !p.Active("Page4"));
		Assert.Equal(new Vector3(0, 10, -9), Camera(p));
		// Opened from the casino menu, the home icon leads back to the casino at 20,10 instead.
		p.Do("tap JackpotText", "tap ProfileButton");
		Assert.False(p.Active("GamblingMenu"));
		p.Do("tap homeIcon");
		Assert.Equal(new Vector3(20, 10, -9), Camera(p));
		Assert.True(p.Active("GamblingMenu"));
	}

	[Fact]
	public void AvatarPagesStopAtBothEndsAndATappedAvatarIsChosenAndSaved()
	{
		// Left on the first page changes nothing: the first tile is still avatar 1.
		var p = new Play().Do("tap InventoryText", "tap PlayerAvatar", "tap ChangeAvatarLeft");
		Transform tiles = p.Host.Named["AvatarTiles"].transform;
		Assert.Equal("1", tiles.GetChild(0).name);
		// More right taps than pages leave the last page in view, which starts at avatar 76 and
		// shows eleven tiles.
		for (int i = 0; i < 7; i++) p.Do("tap ChangeAvatarRight");
		Assert.Equal("76", tiles.GetChild(0).name);
		Assert.True(tiles.GetChild(10).gameObject.activeSelf && !tiles.GetChild(11).gameObject.activeSelf);
		// Avatar 80 is the fifth tile (index 4) of the page starting at 76, so its highlight turns
		// on.
		p.Do("tap AvatarTiles/80", "tap homeIcon");
		Assert.True(tiles.GetChild(4).Find("itemHighlight").gameObject.activeSelf);
		Assert.Equal("avatar80", p.Host.Named["PlayerAvatar"].GetComponent<SpriteRenderer>().sprite.name);
		// The chosen avatar is written to the save and read back by a new Play.
		Assert.Equal(80, new Play(1, p.Folder).Save.p_currentAvatar);
	}

	[Fact]
	public void StatisticsShowTheCountersAfterACaseOpening()
	{
		// OpenCase waits 1 + 1 + 11 + 1 = 14 seconds, and adding 50 passes one minute, hence "0d
		// 0h 1m".
		var p = new Play().Do(OpenCase).Do("wait 50", "tap InventoryText", "tap PlayerAvatar", "tap StatsText");
		Assert.True(p.Active("StatsPage") && p.Active("CasesTab") && !p.Active("ProfilePage"));
		Assert.Equal(new[] { "0d 0h 1m", "1", "0", "0", "1" }, Enumerable.Range(0, 5).Select(i => p.Text("t_CasesText[" + i + "]")));
		p.Do("tap LabelSkins");
		Assert.True(p.Active("SkinsTab") && !p.Active("CasesTab"));
		Assert.Equal("1", p.Text("t_SkinsText[0]"));
		// The skins tab counts the opened skin in the slot at 1 plus its quality.
		Assert.Equal("1", p.Text("t_SkinsText[" + (1 + p.Save.gameSave[0].quality) + "]"));
		p.Do("tap LabelGambling");
		Assert.True(p.Active("GamblingTab") && !p.Active("SkinsTab"));
		Assert.Equal("$0.00", p.Text("t_GamblingText[1]"));
		// Tapping Stats closes the overlay, and StatsButton reopens it on the cases tab.
		p.Do("tap Stats");
		Assert.False(p.Active("StatsMain"));
		p.Do("tap StatsButton");
		Assert.True(p.Active("StatsMain") && p.Active("CasesTab"));
	}

	[Fact]
	public void TheStatsOverlaySlidesInAndTheSecretUnlockIsKept()
	{
		// Calls the scene method by name; until it has run for a second the overlay is off to the
		// left.
		var p = new Play().Do("call starterSwitchToCase");
		Assert.True(p.Host.Named["StatsMain"].transform.localPosition.x < 0);
		p.Do("wait 1", "call Sectest");
		Assert.Equal(new Vector3(0.17f, 0, 2), p.Host.Named["StatsMain"].transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), p.Host.Named["super1"].transform.localPosition);
		Assert.Equal(-10, p.Host.Named["super9"].transform.localPosition.x);
		Assert.Equal(new Vector3(7, 1.45f, 0), p.Host.Named["super11"].transform.localPosition);
		Assert.False(p.Host.Named["secretbutton"].GetComponent<BoxCollider2D>().enabled);
		// The secret unlock disables its button, sets the flag and writes secret_1 to
		// playerprefs.json.
		Assert.True(p.Game.GetComponent<OptionsScript>().secretActive);
		Assert.Contains("\"secret_1\":\"1\"", File.ReadAllText(Path.Combine(p.Folder, "playerprefs.json")));
	}

	// Nothing in the scene raises names.fMinValue or buys in the older shop, so the test gives both signals itself.
	[Fact]
	public void TheLegacyUpdateRefreshesNamesAndStatsWhenSignalled()
	{
		var p = new Play();
		// Setting fMinValue and adding a skin through the save script are the two signals the
		// legacy update reacts to.
		p.Host.Named["namez"].GetComponent<names>().fMinValue = 1;
		p.Save.addSkinToInventory(new ShopItem { id = 5 }, false);
		p.Save.s_totalCase = 7;
		// Within 0.1 seconds the name and the case counter reach their texts, and the added skin
		// is on disk.
		p.Do("wait 0.1");
		Assert.Equal("Player", p.Text("PlayerName"));
		Assert.Equal("7", p.Text("t_CasesText[1]"));
		Assert.Equal(5, new Play(1, p.Folder).Save.gameSave[0].id);
	}
}
