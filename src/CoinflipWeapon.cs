/// <summary>
/// One skin of a coinflip bot. c_CreateOffer passes a price slot (0 = Battle-Scarred … 4 = Factory
/// New, +5 StatTrak); quality2 holds it as CoinflipWon reads it (worn, 0 = Factory New, +5
/// StatTrak), so the skin paid out is the one priced in the offer's band.
/// </summary>
public class CoinflipWeapon
{
	public int id2, quality2;

	public CoinflipWeapon(int id, int quality)
	{
		id2 = id;
		quality2 = quality - quality % 5 + 4 - quality % 5;
	}
}
