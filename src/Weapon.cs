using System;

// One item of the item data (itemsDatabase2). id equals its index in WeaponsDatabase; -1 means "no item".
[Serializable]
public class Weapon
{
	public int id;
	public string name;			// "Weapon | Finish"
	public string sprite;		// key of touchHandler.dictSprites
	public int quality;			// rarity 0..6
	public int type;			// 1 Pistol … 8 Gloves
	public int crate;			// case number, -1 = in no case
	public int collection;
}
