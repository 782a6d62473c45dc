/// <summary>
/// One skin of a coinflip bot: the item id and the price slot that c_CreateOffer drew
/// (CoinflipWon reads it as the wear, +5 StatTrak).
/// </summary>
public class CoinflipWeapon
{
	public int id2, quality2;

	public CoinflipWeapon(int id, int quality)
	{
		id2 = id;
		quality2 = quality;
	}
}
