using UnityEngine;
using DG.Tweening;

/// <summary>
/// The case picker's overlay (fade, with fadeX and the case buttons). ScreenFadeOut toggles it:
/// fades it in when hidden, fades it out and then deactivates it when shown.
/// A case button tapped while the picker is not open finds nothing to close.
/// </summary>
public class CaseScreenFade : MonoBehaviour
{
	bool shown;
	float alpha;

	void Awake()
	{
		alpha = GetComponent<SpriteRenderer>().color.a;
	}

	public void ScreenFadeOut()
	{
		if (!gameObject.activeInHierarchy)
			return;
		SpriteRenderer r = GetComponent<SpriteRenderer>();
		r.DOKill(false);
		shown = !shown;
		if (shown)
		{
			r.color = new Color(r.color.r, r.color.g, r.color.b, 0);
			r.DOFade(alpha, 0.3f).SetEase(Ease.OutCubic);
		}
		else
			r.DOFade(0, 0.3f).SetEase(Ease.OutCubic).OnComplete(() => gameObject.SetActive(false));
	}
}
