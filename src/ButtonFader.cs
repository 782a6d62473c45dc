using UnityEngine;
using DG.Tweening;

/// <summary>
/// Sits on the grey overlay that lies over a button. Grey: the overlay darkens the button and its
/// collider takes the taps, so the button cannot be pressed.
/// </summary>
public class ButtonFader : MonoBehaviour
{
	public void EnableGray(bool gray)
	{
		SpriteRenderer r = GetComponent<SpriteRenderer>();
		r.DOKill(false);
		r.DOFade(gray ? 187 / 255f : 0f, 0.2f);
		GetComponent<BoxCollider2D>().enabled = gray;
	}
}
