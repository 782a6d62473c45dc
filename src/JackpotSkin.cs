/// <summary>
/// One skin in the jackpot pot. Bot skins carry uniqueid -1; the player's keep their save uniqueid.
/// </summary>
public class JackpotSkin
{
	public int uniqueid;
	public int id;
	public int worn;
	public double price;
	public bool stattrak;
	public JackpotSkin (int uniqueidz, int idz, int wornz, double pricez, bool stattrakz)
	{
		uniqueid = uniqueidz;
		id = idz;
		worn = wornz;
		price = pricez;
		stattrak = stattrakz;
	}
}
