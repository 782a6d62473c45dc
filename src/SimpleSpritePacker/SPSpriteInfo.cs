/*
 * Holds serializable sprite-packer records: SPAction pairs a resource with an add or remove
 * action, and SPSpriteInfo links a source object to its packed sprite and sorts by name.
 */
using UnityEngine;
using System;

namespace SimpleSpritePacker
{
	[System.Serializable]
	public class SPAction {
		public enum ActionType { Sprite_Add, Sprite_Remove, }
		public UnityEngine.Object resource;
		public ActionType actionType;
		public SPSpriteInfo spriteInfo;
	}

	[System.Serializable]
	public class SPSpriteInfo : IComparable<SPSpriteInfo> {
		public UnityEngine.Object source;
		public Sprite targetSprite;

		/// <summary>
		/// The packed sprite's name takes precedence over the source's name, so sorting follows
		/// output names once a sprite is packed.
		/// </summary>
		public string name {
			get {
				if (targetSprite != null) return targetSprite.name;
				else if (source != null) return source.name;
				else return string.Empty;
			}
		}

		/// <summary>
		/// A Texture2D is sized in pixels and a Sprite by its rect. A source of any other type
		/// yields zero and does not fall back to targetSprite.
		/// </summary>
		public Vector2 sizeForComparison {
			get {
				if (source != null) {
					if (source is Texture2D) return new Vector2(((Texture2D)source).width, ((Texture2D)source).height);
					else if (source is Sprite) return new Vector2(((Sprite)source).rect.size.x, ((Sprite)source).rect.size.y);
				} else if (targetSprite != null) return targetSprite.rect.size;
				return Vector2.zero;
			}
		}

		public int CompareTo (SPSpriteInfo other) {
			return name.CompareTo(other.name);
		}
	}
}
