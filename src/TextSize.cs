using UnityEngine;

/// <summary>
/// Measures text as a TextMesh draws it, to place an icon beside it.
/// Rule: each character advances half an em; an em is fontSize (0 = the font's 16) x characterSize / 10 units,
/// times the TextMesh's x scale. The width of the widest line is returned.
/// </summary>
public class TextSize
{
	TextMesh tm;

	public TextSize(TextMesh tm)
	{
		this.tm = tm;
	}

	public float GetTextWidth(string s)
	{
		int chars = 0;
		foreach (string line in s.Split('\n'))
			chars = System.Math.Max(chars, line.Length);
		return chars * 0.5f * (tm.fontSize == 0 ? 16 : tm.fontSize) * tm.characterSize / 10f * tm.transform.localScale.x;
	}
}
