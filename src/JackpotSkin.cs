/// <summary>
/// One skin in the jackpot pot, the same thing as touchHandler's UpgraderSkin. Bot skins carry uniqueid -1;
/// the player's keep their save uniqueid.
/// </summary>
public class JackpotSkin : touchHandler.UpgraderSkin
{
	public JackpotSkin (int uniqueidz, int idz, int wornz, double pricez, bool stattrakz) : base(uniqueidz, idz, wornz, pricez, stattrakz)
	{
	}
}
