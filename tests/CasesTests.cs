using System.Linq;
using Xunit;

public class CasesTests
{
	[Fact]
	public void OpeningACaseAddsTheWonSkinToTheInventoryAndTheSave()
	{
		var p = new Play().Do("tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1", "tap startButton", "wait 11");
		Assert.Single(p.Save.gameSave);
		var won = p.Save.gameSave[0];
		Assert.StartsWith(p.Items.WeaponsDatabase[won.id].name, p.Text("winFooter"));
		Assert.Equal(1, p.Save.s_totalOpened[0]);
		p.Do("tap startButton", "wait 1");
		Assert.Contains("1 items", p.Text("ItemsText"));
		var again = new Play(2, p.Folder);
		Assert.Equal(won.id, again.Save.gameSave.Single().id);
	}
}
