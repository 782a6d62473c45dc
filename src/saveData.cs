using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's save. Awake loads it, Save() writes it. A missing or empty save is a new player
/// (the field defaults below).
/// The save is the text file save.txt in Application.persistentDataPath, one line per public field,
/// "name=value": bool[] as a string of 0/1, int[] comma-separated, gameSave as entries
/// "uniqueid id quality worn stattrak(0/1)" separated by ';'. Unknown names are skipped.
/// </summary>
public class saveData : MonoBehaviour
{
	public List<saveInfo> gameSave = new List<saveInfo>();
	// The last uniqueid handed out (raised before each inventory add), not a case count.
	public int openedCases;
	public int p_currentGem = 1000, p_currentAvatar = 1, p_shopXP;
	public string p_nickname = "Player";
	// p_level is the rank, an index into touchHandler.LevelName (0 = Silver 1); p_xp the XP gathered towards the next one.
	public int p_xp, p_level;
	// id*15 + price slot, for item ids below 1000.
	public bool[] p_collectionItemsz = new bool[1000 * 15];
	public int[] s_totalOpened = new int[26];
	public int s_totalCase, s_totalSouvenir, s_totalSpecial, s_totalSkins,
		s_totalWhite, s_totalLightb, s_totalBlue, s_totalViolet, s_totalPink, s_totalRed, s_totalRare, s_totalStattrak,
		s_totalContract, s_totalStattrakContract, s_totalJackpot, s_totalJackpotwin, s_totalJackpotlose,
		s_totalCoinflip, s_totalCoinflipwin, s_totalCoinfliplose, s_totalRoulette, s_totalRouletteearn, s_totalRoulettelost,
		s_totalTime;
	public float s_totalJackpotearn, s_totalJackpotlost, s_totalCoinflipearn, s_totalCoinfliplost;
	// The item data, for the rarity of a skin added by addSkinToInventory (not saved).
	public GameObject itemdata;
	int currentSkinId = -1;

	string SavePath => Path.Combine(Application.persistentDataPath, "save.txt");

	void Awake()
	{
		if (!File.Exists(SavePath))
			return;
		foreach (string line in File.ReadAllLines(SavePath))
		{
			int eq = line.IndexOf('=');
			FieldInfo f = eq < 0 ? null : GetType().GetField(line.Substring(0, eq));
			if (f == null)
				continue;
			string v = line.Substring(eq + 1);
			object cur = f.GetValue(this);
			if (cur is bool[] b)
				for (int i = 0; i < v.Length && i < b.Length; i++)
					b[i] = v[i] == '1';
			else if (cur is int[] a)
			{
				string[] p = v.Split(',');
				for (int i = 0; i < p.Length && i < a.Length; i++)
					a[i] = int.Parse(p[i]);
			}
			else if (cur is List<saveInfo> l)
				foreach (string e in v.Split(';', StringSplitOptions.RemoveEmptyEntries))
				{
					int[] p = e.Split(' ').Select(int.Parse).ToArray();
					l.Add(new saveInfo(p[0], p[1], p[2], p[3], p[4] == 1));
				}
			else
				f.SetValue(this, Convert.ChangeType(v, f.FieldType, CultureInfo.InvariantCulture));
		}
	}

	public void Save()
	{
		StringBuilder sb = new StringBuilder();
		foreach (FieldInfo f in GetType().GetFields())
		{
			if (f.FieldType == typeof(GameObject))
				continue;
			object v = f.GetValue(this);
			string s = v is bool[] b ? new string(b.Select(x => x ? '1' : '0').ToArray())
				: v is int[] a ? string.Join(",", a)
				: v is List<saveInfo> l ? string.Join(";", l.Select(e => e.uniqueid + " " + e.id + " " + e.quality + " " + e.worn + " " + (e.stattrak ? 1 : 0)))
				: Convert.ToString(v, CultureInfo.InvariantCulture);
			sb.Append(f.Name).Append('=').Append(s).Append('\n');
		}
		File.WriteAllText(SavePath, sb.ToString());
	}

	public int getPlayerLevel()
	{
		return p_level;
	}

	// The gem balance under its older name.
	public int getFortuna()
	{
		return p_currentGem;
	}

	public void setFortuna(int value)
	{
		p_currentGem = value;
	}

	/// <summary>
	/// Adds a bought skin of the older shop as touchHandler.AddSkin does: Factory New, StatTrak as given.
	/// It becomes the current skin (getCurrentSkinId).
	/// </summary>
	public void addSkinToInventory(ShopItem skin, bool stattrak)
	{
		openedCases++;
		gameSave.Add(new saveInfo(openedCases, skin.id, itemdata.GetComponent<itemsDatabase2>().WeaponsDatabase[skin.id].quality, 0, stattrak));
		p_collectionItemsz[skin.id * 15 + (stattrak ? 9 : 4)] = true;
		currentSkinId = skin.id;
		Save();
	}

	// The skin last added by addSkinToInventory, -1 while there is none.
	public int getCurrentSkinId()
	{
		return currentSkinId;
	}
}
