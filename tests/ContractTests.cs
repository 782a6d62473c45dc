/*
 * Checks the trade-up contract screens by buying skins through the gem shop and then moving them
 * into a contract with taps. Buy repeats the four taps of one purchase n times, Tiles counts
 * itemName lines in a container's Show dump, and Fill opens the contracts tab and one menu and
 * moves the first listed tile in n times. The assertions read both the texts on screen and the
 * save. One test edits the item database before filling so that it can reach a case the data
 * lacks.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ContractTests
{
	// Buys n of one skin in the gem shop (from the shop menu), as a player would.
	static void Buy(Play p, string shop, int id, string quality, int n)
	{
		for (int i = 0; i < n; i++)
			p.Do("tap " + shop, "tap ShopSkinTiles/" + id, "tap " + quality, "tap BuyConfirmYes");
	}

	static int Tiles(Play p, string container) => Regex.Matches(p.Show(container), "/itemName:").Count;

	static Play Fill(Play p, string menu, int n)
	{
		p.Do("tap ContractsText", "tap " + menu);
		// Tile 0 works on every pass because a moved tile leaves the list, as
		// TilesMoveBetweenTheListsAndOnlyTenGoIn checks.
		for (int i = 0; i < n; i++) p.Do("tap ContractTiles/0");
		return p;
	}

	[Fact]
	public void TenStatTrakInputsOfOneTierGiveOneStatTrakSkinOneRarityUp()
	{
		var p = new Play().Do("tap ShopButton");
		Buy(p, "shopcase1", 3, "quality5", 10);     // StatTrak Talon AR, rarity 2, collection of case 1
		Buy(p, "shopcase1", 3, "quality0", 1);      // the same skin without StatTrak: another tier button
		Buy(p, "shopcase1", 4, "quality5", 1);      // StatTrak, rarity 3
		p.Do("tap ContractsText", "tap menu3");
		// menu3 lists only the ten StatTrak Talon AR: the non-StatTrak copy and the rarity-3 skin
		// are shown elsewhere.
		Assert.Equal(10, Tiles(p, "ContractTiles"));
		Assert.Equal(10, Regex.Matches(p.Show("ContractTiles"), "/itemName: StatTrak™ Talon AR").Count);
		Fill(p, "menu3", 10).Do("tap cButtonRight");
		Assert.Equal("StatTrak™ Longreach | Crimson Stripe", p.Text("cwinFooter"));
		// Three skins remain: the non-StatTrak Talon AR, the bought StatTrak rarity-3 skin and the
		// result, so two StatTrak skins of id 4.
		Assert.Equal(3, p.Save.gameSave.Count);
		Assert.Equal(2, p.Save.gameSave.Count(s => s.id == 4 && s.stattrak));
		Assert.Equal(1, p.Save.s_totalStattrakContract);
		// After one second, tapping the middle closes the win screen and leaves an empty contract
		// inventory.
		p.Do("wait 1", "tap ContractMiddle");
		Assert.False(p.Active("cWinScreen"));
		Assert.True(p.Active("ContractMenu"));
		Assert.Equal(0, Tiles(p, "ContractInventory"));
	}

	[Fact]
	public void TilesMoveBetweenTheListsAndOnlyTenGoIn()
	{
		var p = new Play().Do("tap ShopButton");
		Buy(p, "shopcase1", 3, "quality0", 13);
		p.Do("tap ContractsText", "tap menu2");
		// Thirteen skins and a single tile after paging right means the first page holds twelve.
		Assert.True(p.Active("ContractFadeRight"));
		p.Do("tap ContractFadeRight");
		Assert.Equal(1, Tiles(p, "ContractTiles"));
		p.Do("tap ContractFadeLeft");
		for (int i = 0; i < 9; i++) p.Do("tap ContractTiles/0");
		p.Do("tap cButtonRight");                 // nine: the grey overlay takes the tap
		Assert.False(p.Active("cWinScreen"));
		p.Do("tap ContractTiles/0", "tap ContractTiles/0");
		Assert.Equal(10, Tiles(p, "ContractInventory"));
		// 13 owned minus 10 in the contract leaves 3 listed.
		Assert.Equal(3, Tiles(p, "ContractTiles"));
		// At ten inputs the grey cover's collider is off; taking one out (9 and 4) turns it back
		// on.
		Assert.False(p.Host.Named["cButtonRightGray"].GetComponent<UnityEngine.BoxCollider2D>().enabled);
		p.Do("tap ContractInventory/4");
		Assert.Equal(9, Tiles(p, "ContractInventory"));
		Assert.Equal(4, Tiles(p, "ContractTiles"));
		Assert.True(p.Host.Named["cButtonRightGray"].GetComponent<UnityEngine.BoxCollider2D>().enabled);
		// The left button returns to the menu, clears both lists and keeps all 13 skins in the
		// save.
		p.Do("tap cButtonLeft");
		Assert.True(p.Active("ContractMenu"));
		Assert.Equal(0, Tiles(p, "ContractTiles") + Tiles(p, "ContractInventory"));
		Assert.Equal(13, p.Save.gameSave.Count);
	}

	[Fact]
	public void AContractWhoseCollectionHasNoHigherRarityConsumesNothing()
	{
		var p = new Play().Do("tap ShopButton", "tap SpecialLabel");
		Buy(p, "shopsouvenir5", 183, "quality0", 10);   // rarity 3 of collection 5
		// No skin of the data lacks a higher rarity in its collection: take collection 5's rarity 4 out of it.
		p.Items.WeaponsDatabase[184].collection = -1;
		Fill(p, "menu4", 10).Do("tap cButtonRight");
		Assert.False(p.Active("cWinScreen"));
		Assert.True(p.Active("ContractMenu"));
		// The failed contract takes none of the ten inputs and does not count a contract.
		Assert.Equal(10, p.Save.gameSave.Count(s => s.id == 183));
		Assert.Equal(0, p.Save.s_totalContract);
	}
}
