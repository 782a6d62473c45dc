/*
 * Checks what the save keeps across starts and how XP turns into ranks. Each test either reuses
 * the folder of a first Play for a second one, or writes its own save.txt of key=value lines into
 * a new temporary folder, so that the next start reads that file. OpenCase is one case opening
 * from the start through taps and waits.
 */
using System.IO;
using Xunit;

public class SaveTests
{
	static readonly string[] OpenCase = { "tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1", "tap startButton", "wait 11", "tap startButton", "wait 1" };

	[Fact]
	public void ASecondStartFindsTheFirstOnesSave()
	{
		// The final 60-second wait passes the one-minute save.
		var p = new Play().Do("tap InventoryText", "tap PlayerAvatar", "tap NameChangeStripe", "type Tester", "done", "tap NamechangeConfirm", "tap homeIcon")
			.Do(OpenCase).Do("wait 60");
		var s = p.Save;
		// A different seed shows that the values come from the file, not from Random.
		var again = new Play(2, p.Folder).Do("tap InventoryText");
		var t = again.Save;
		Assert.Equal((s.gameSave[0].uniqueid, s.gameSave[0].id, s.gameSave[0].worn), (t.gameSave[0].uniqueid, t.gameSave[0].id, t.gameSave[0].worn));
		Assert.Equal((s.openedCases, s.p_currentGem, s.p_xp, s.s_totalSkins, s.s_totalOpened[0]), (t.openedCases, t.p_currentGem, t.p_xp, t.s_totalSkins, t.s_totalOpened[0]));
		// The collection flag index is id * 15 + 4 - worn, plus 5 for StatTrak, e.g. id 3, worn 0,
		// no StatTrak gives 49.
		Assert.True(t.p_xp > 0 && t.p_collectionItemsz[t.gameSave[0].id * 15 + 4 - t.gameSave[0].worn + (t.gameSave[0].stattrak ? 5 : 0)]);
		Assert.Contains("1 items", again.Text("ItemsText"));
		Assert.Equal("Tester", again.Text("PlayerName"));
		Assert.Equal(t.p_xp + " / 50 XP", again.Text("XPText"));
	}

	[Fact]
	public void AMissingOrEmptySaveStartsANewPlayer()
	{
		var p = new Play().Do("tap InventoryText");
		Assert.Equal(("Player", 1, 1000, 0, 0), (p.Save.p_nickname, p.Save.p_currentAvatar, p.Save.p_currentGem, p.Save.gameSave.Count, p.Save.getPlayerLevel()));
		Assert.Equal(("0 items", "Silver 1", "0 / 50 XP"), (p.Text("ItemsText"), p.Text("RankText"), p.Text("XPText")));
		string folder = Path.Combine(Path.GetTempPath(), "game-test-empty-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// An empty file starts a new player just as a missing one does, with 26 opened-case
		// counters.
		File.WriteAllText(Path.Combine(folder, "save.txt"), "");
		var q = new Play(1, folder);
		Assert.Equal(("Player", 1000, 26), (q.Save.p_nickname, q.Save.p_currentGem, q.Save.s_totalOpened.Length));
	}

	[Fact]
	public void XPRaisesTheRankWhichTheProfileShows()
	{
		var p = new Play();
		while (p.Save.p_level == 0) p.Do(OpenCase);
		Assert.True(p.Active("RankupPopup"));
		Assert.Equal("Silver 2", p.Text("RankupText"));
		p.Do("tap RankUpConfirm", "tap InventoryText");
		Assert.False(p.Active("RankupPopup"));
		Assert.Equal("Silver 2", p.Text("RankText"));
		// At the second rank the bar counts to 200, and the carried-over XP is below 50.
		Assert.Equal(p.Save.p_xp + " / 200 XP", p.Text("XPText"));
		Assert.True(p.Save.p_xp < 50);
	}

	[Fact]
	public void XPStopsAtTheTopRank()
	{
		var folder = Path.Combine(Path.GetTempPath(), "game-test-top-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// At level 17 with 2470 XP, the next win caps XP at 2475.
		File.WriteAllText(Path.Combine(folder, "save.txt"), "p_level=17\np_xp=2470\n");
		var p = new Play(1, folder).Do(OpenCase).Do("tap InventoryText");
		Assert.Equal((17, 2475), (p.Save.p_level, p.Save.p_xp));
		Assert.Equal(("The Global Elite", "2475 / 2475 XP"), (p.Text("RankText"), p.Text("XPText")));
	}
}
