using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Reads the prices from Resources/items.txt (see itemsDatabase2): columns 7 to 16 of each row
// are the ten price slots; missing columns (and empty rows) mean no price.
public class prices : MonoBehaviour
{
	public List<PriceEntry> PricesDatabase = new List<PriceEntry>();

	void Awake()
	{
		foreach (string row in Resources.Load<TextAsset>("items").text.TrimEnd().Split('\n'))
		{
			string[] c = row.Split('\t');
			PriceEntry e = new PriceEntry();
			for (int i = 6; i < c.Length; i++)
			{
				e.p_price[i - 6] = double.Parse(c[i], CultureInfo.InvariantCulture);
			}
			PricesDatabase.Add(e);
		}
	}
}
