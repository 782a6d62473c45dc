/*
 * Checks how SPSpriteInfo takes its name and comparison size from whichever of targetSprite and
 * source is set. It also checks that sorting a list orders entries by that name.
 */
using System.Collections.Generic;
using System.Linq;
using SimpleSpritePacker;
using UnityEngine;
using Xunit;

public class SpritePackerTests
{
	[Fact]
	public void TheTargetSpriteNamesTheSourceSizesAndEntriesSortByName()
	{
		Sprite pistol = Resources.Load<Sprite>("Icons2/pistol"), rifle = Resources.Load<Sprite>("Icons2/rifle");
		var texture = new SPSpriteInfo { source = pistol.texture, targetSprite = rifle };
		var other = new SPSpriteInfo { source = Resources.Load<TextAsset>("items"), targetSprite = rifle };
		var sprite = new SPSpriteInfo { targetSprite = pistol };
		var none = new SPSpriteInfo();
		// When both fields are set, the name comes from targetSprite but the size comes from the
		// source texture.
		Assert.Equal(("rifle", new Vector2(pistol.texture.width, pistol.texture.height)), (texture.name, texture.sizeForComparison));
		Assert.Equal(("rifle", new Vector2(0, 0)), (other.name, other.sizeForComparison));
		Assert.Equal(("pistol", pistol.rect.size), (sprite.name, sprite.sizeForComparison));
		// A source alone supplies the name. With neither field set, the name is empty and the size
		// is zero.
		Assert.Equal(("items", "", new Vector2(0, 0)), (new SPSpriteInfo { source = other.source }.name, none.name, none.sizeForComparison));
		var list = new List<SPSpriteInfo> { other, sprite, none };
		// Sorting puts the empty name first, ahead of pistol and rifle.
		list.Sort();
		Assert.Equal(new[] { "", "pistol", "rifle" }, list.Select(i => i.name));
	}
}
