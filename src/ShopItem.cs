/// <summary>
/// One offer of the old shop (touchHandler.jArray): the item id, its price in gems, the player level it needs and
/// whether it has been bought.
/// </summary>
public class ShopItem
{
	public int id;
	public int price;
	public int level;
	public bool owned;
}
