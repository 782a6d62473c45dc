using System;
using System.Collections.Generic;
using UnityEngine;

// Reads Resources/items.txt: one row per item id (row index == id), tab-separated
// name, sprite, quality, type, crate, collection, then up to ten prices (read by prices.cs).
// An empty row is an unused id.
public class itemsDatabase2 : MonoBehaviour
{
	public List<Weapon> WeaponsDatabase = new List<Weapon>();

	void Awake()
	{
		string[] rows = Resources.Load<TextAsset>("items").text.TrimEnd().Split('\n');
		for (int i = 0; i < rows.Length; i++)
		{
			string[] c = rows[i].Split('\t');
			Weapon w = new Weapon { id = i, name = "Unused | " + i, sprite = "coalIcon", crate = -1 };
			if (c.Length >= 6)
			{
				w.name = c[0];
				w.sprite = c[1];
				w.quality = int.Parse(c[2]);
				w.type = int.Parse(c[3]);
				w.crate = int.Parse(c[4]);
				w.collection = int.Parse(c[5]);
			}
			WeaponsDatabase.Add(w);
		}
	}

	public Weapon getSkinById(int id)
	{
		if (id >= 0 && id < WeaponsDatabase.Count)
		{
			return WeaponsDatabase[id];
		}
		return new Weapon { id = -1 };
	}
}
