using System;

// Prices of one item id in dollars, slot = (stattrak ? 5 : 0) + 4 - worn; 0 or less = no price.
[Serializable]
public class PriceEntry
{
	public double[] p_price = new double[10];
}
