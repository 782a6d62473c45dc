/// <summary>
/// One skin of a coinflip bot: the item id and its wear code as CoinflipWon reads it
/// (the wear 0..4, +5 StatTrak), made from the price slot that c_CreateOffer drew so that
/// CoinflipWon's slot (StatTrak ? 5 : 0) + 4 - wear is the drawn one.
/// </summary>
public class CoinflipWeapon
{
	public int id2, quality2;

	public CoinflipWeapon(int id, int slot)
	{
		id2 = id;
		quality2 = slot >= 5 ? 14 - slot : 4 - slot;
	}
}
