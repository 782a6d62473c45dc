using System;

/// <summary>
/// One inventory entry. uniqueid tells entries apart; quality is the rarity 0..6, worn the wear 0..4.
/// </summary>
[Serializable]
public class saveInfo
{
	public int uniqueid, id, quality, worn;
	public bool stattrak;

	public saveInfo(int uniqueid, int id, int quality, int worn, bool stattrak)
	{
		this.uniqueid = uniqueid;
		this.id = id;
		this.quality = quality;
		this.worn = worn;
		this.stattrak = stattrak;
	}
}
