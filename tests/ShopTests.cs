/*
 * Checks the gem shop and the collection screens through taps: the category labels, the skin lists
 * with their paging, buying one wear, and the collection view of owned wears. Tiles counts the
 * itemName lines in a container's Show dump. One test sets the page number field directly before a
 * page tap to reach pages out of range. The swipe test drives CollectionTiles with swipe commands
 * and checks which tile numbers are shown after each one.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ShopTests
{
	static int Tiles(Play p, string container) => Regex.Matches(p.Show(container), "/itemName:").Count;

	[Fact]
	public void CategoryLabelsSwitchTheShopAndBackReturnsToIt()
	{
		var p = new Play().Do("tap ShopButton", "tap KnivesLabel");
		Assert.True(p.Active("KnivesShop"));
		Assert.False(p.Active("WeaponShop"));
		p.Do("tap SpecialLabel");
		Assert.True(p.Active("SpecialShop"));
		Assert.False(p.Active("KnivesShop"));
		p.Do("tap shopspec1", "tap ShopBackButton");
		Assert.True(p.Active("ShopMenu"));
		Assert.False(p.Active("ShopSkin"));
	}

	[Fact]
	public void ACollectionListsItsSkins()
	{
		var p = new Play().Do("tap ShopButton", "tap shopcase1");
		Assert.Equal("Weapon Case 1", p.Text("ShopSkinCollectionText"));
		// Tile numbers follow skin ids (ContractTests buys id 3 through ShopSkinTiles/3), so five
		// tiles can include number 6.
		Assert.Equal(5, Tiles(p, "ShopSkinTiles"));
		Assert.Contains("ShopSkinTiles/6/itemName: Breaker 12", p.Show("ShopSkinTiles"));
		p.Do("tap ShopBackButton", "tap KnivesLabel", "tap knifeshop8");
		Assert.Equal("Karambit Knives", p.Text("ShopSkinCollectionText"));
		Assert.Equal(2, Regex.Matches(p.Show("ShopSkinTiles"), "/itemName: ★ Karambit").Count);
	}

	[Fact]
	public void AListLongerThanAPageTurnsItsPages()
	{
		var p = new Play().Do("tap ShopButton", "tap shopcase25");
		// Thirteen skins: twelve on the first page, one on the second, with the arrows shown only
		// where a page exists.
		Assert.Equal(12, Tiles(p, "ShopSkinTiles"));
		Assert.False(p.Active("ChangeShopPageLeft"));
		p.Do("tap ChangeShopPageRight");
		Assert.Equal(1, Tiles(p, "ShopSkinTiles"));
		Assert.True(p.Active("ChangeShopPageLeft"));
		Assert.False(p.Active("ChangeShopPageRight"));
		// A page number out of range is clamped before the tiles are drawn.
		p.Game.ShopSkinPage = -2;
		// A page of -2 is clamped to the first page and 5 to the last.
		p.Do("tap ChangeShopPageLeft");
		Assert.Equal(12, Tiles(p, "ShopSkinTiles"));
		p.Game.ShopSkinPage = 5;
		p.Do("tap ChangeShopPageRight");
		Assert.Equal(1, Tiles(p, "ShopSkinTiles"));
	}

	[Fact]
	public void BuyingAWearTakesItsGemsAndAddsTheSkin()
	{
		var p = new Play().Do("tap ShopButton", "tap shopcase1", "tap ShopSkinTiles/3");
		Assert.Equal("Talon AR | Cobalt Storm", p.Text("ShopBuyPicName"));
		Assert.Equal("1,000", p.Text("ShopBuySkinBalanceNumber"));
		p.Do("tap quality0");
		// quality0 is the FN wear, priced at 50 gems.
		Assert.EndsWith("Talon AR | Cobalt Storm (FN)\nfor 50", p.Text("BuyConfirmText"));
		p.Do("tap BuyConfirmNo");
		Assert.False(p.Active("BuyConfirm"));
		Assert.True(p.Active("ShopBuy"));
		p.Do("tap quality0", "tap BuyConfirmYes");
		// 1000 - 50 = 950 gems left, and one non-StatTrak FN skin of id 3 saved.
		Assert.Equal(950, p.Save.p_currentGem);
		var s = p.Save.gameSave.Single();
		Assert.Equal((3, 0, false), (s.id, s.worn, s.stattrak));
		p.Do("tap shopcase1", "tap ShopSkinTiles/3");
		// Reopening the skin marks the owned wear's checkmark only.
		Assert.True(p.Active("ShopBuyQualityCheckmark[0]"));
		Assert.False(p.Active("ShopBuyQualityCheckmark[1]"));
	}

	[Fact]
	public void AWearWithNoPriceOrAboveTheBalanceCannotBeBought()
	{
		var p = new Play().Do("tap ShopButton", "tap SpecialLabel", "tap shopspec1", "tap ShopSkinTiles/134");
		Assert.False(p.Active("ShopBuyQualityList[5]"));   // no StatTrak price
		Assert.True(p.Active("ShopBuyQualityList[0]"));
		p.Do("tap quality5");
		Assert.False(p.Active("BuyConfirm"));
		p.Do("tap ShopBuyBackButton", "tap ShopBackButton", "tap KnivesLabel", "tap knifeshop8", "tap ShopSkinTiles/215", "tap quality4");
		Assert.False(p.Active("BuyConfirm"));   // 1,220 gems
		Assert.Equal(1000, p.Save.p_currentGem);
		Assert.Empty(p.Save.gameSave);
	}

	[Fact]
	public void TheCollectionShowsTheOwnedWearsOfACase()
	{
		var p = new Play().Do("tap ShopButton", "tap shopcase1", "tap ShopSkinTiles/3", "tap quality0", "tap BuyConfirmYes",
			"tap ShopCasinoBack", "tap CollectionButton", "tap CollectionTiles/0");
		Assert.True(p.Active("CollectionCheck"));
		Assert.Contains("/itemName: Talon AR", p.Show("CollectionCheckTiles"));
		// Only the bought FN wear shows as owned.
		Assert.Single(Regex.Matches(p.Show("CollectionCheckTiles"), "itemQuality: FN"));
		p.Do("tap CollectionCheckBackButton");
		Assert.False(p.Active("CollectionCheck"));
		p.Do("tap CollectionKnivesLabel");
		Assert.Contains("CollectionTiles/0/itemName: ★ Bayonet", p.Show("CollectionTiles"));
		p.Do("tap CollectionItemButton");
		// The collection item button sets CollectionType to 1.
		Assert.Equal(1, p.Game.swipeScript.CollectionType);
		p.Do("tap CollectionCasesLabel");
		Assert.Contains("CollectionTiles/0/itemName: Breaker 12", p.Show("CollectionTiles"));
	}

	[Fact]
	public void SwipesTurnTheCollectionsPagesWithinTheList()
	{
		var p = new Play().Do("tap JackpotText", "tap CollectionButton", "swipe CollectionTiles/3 up");
		// The first up swipe shows only tiles 10 to 19.
		Assert.Matches("^(CollectionPage/CollectionTiles/1[0-9]/[^\n]*\n)+$", p.Show("CollectionTiles"));
		// After three more up swipes, tile 30 is still in view.
		p.Do("swipe CollectionTiles/12 up", "swipe CollectionTiles/22 up", "swipe CollectionTiles/32 up");
		Assert.Contains("CollectionTiles/30/itemName", p.Show("CollectionTiles"));
		// A down swipe goes back a page; the skin name of tile 25 is read and must lead the check
		// list that opens when the tile is tapped.
		string skin = p.Do("swipe CollectionTiles/32 down").Show("CollectionTiles/25/itemSkin").Split(": ")[1];
		p.Do("tap CollectionTiles/25");
		Assert.True(p.Active("CollectionCheck"));
		Assert.Contains("CollectionCheckTiles/0/itemSkin: " + skin, p.Show("CollectionCheckTiles"));
	}
}
