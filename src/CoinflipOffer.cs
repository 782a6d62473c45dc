/// <summary>
/// One bot offer in the coinflip lobby (touchHandler.c_CflipPlayers): the bot's name number and
/// avatar, and how many skins it stakes.
/// </summary>
public class CoinflipOffer
{
	public int PName, PAvatar, PItems;

	public CoinflipOffer(int name, int avatar, int items)
	{
		PName = name;
		PAvatar = avatar;
		PItems = items;
	}
}
