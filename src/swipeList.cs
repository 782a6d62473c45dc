using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The collection page (camera 20,0): one tile per case (CollectionType 0) or per knife (1), swiped up and down a
/// page at a time. A tap on a tile opens CollectionCheck with that case's skins and the wears the player has owned.
/// </summary>
public class swipeList : MonoBehaviour
{
	public int CollectionType;
	public GameObject CollectionCheck, RankUpPage, CollectionTiles, CollectionCheckTiles;
	public TextMesh RankUpRewardNumber;
	public bool RankUpPageActive, RankUpIgnoreNextTouch;
	public touchHandler touchScript;
	List<List<Weapon>> lists;
	int top;
	bool shown, down;
	Vector3 touchStart, touchCamera;

	/// <summary>
	/// Shows list type from entry `first` on (-1: the top) and, for `open` >= 0, opens entry `open`'s skins.
	/// </summary>
	public void ChangeList(int type, int first, int open)
	{
		CollectionType = type;
		var db = touchScript.itemdata.GetComponent<itemsDatabase2>().WeaponsDatabase;
		var price = touchScript.pricedata.GetComponent<prices>().PricesDatabase;
		// Knives are grouped by weapon name; the unpriced placeholders that cases show for their knife are left out.
		lists = (type == 0 ? db.Where(w => w.crate >= 0).GroupBy(w => w.crate.ToString("D3")) : db.Where(w => w.quality == 6 && w.type == 7 && price[w.id].p_price.Any(x => x > 0)).GroupBy(w => w.name.Substring(0, w.name.IndexOf(" |"))))
			.OrderBy(g => g.Key).Select(g => g.OrderByDescending(w => w.quality).ToList()).ToList();
		// A list starts at a page's first entry, so a swipe up on the last page stays on it.
		int n = CollectionTiles.transform.childCount;
		top = Mathf.Clamp(first, 0, Mathf.Max(0, lists.Count - 1) / n * n);
		int i = top;
		foreach (Transform tile in CollectionTiles.transform)
		{
			if (i < lists.Count)
			{
				tile.name = i.ToString();
				touchScript.setItemIcon(tile.gameObject, lists[i][0].id);
			}
			tile.gameObject.SetActive(i < lists.Count);
			i++;
		}
		if (open < 0)
			return;
		bool[] owned = touchScript.saveScript.GetComponent<saveData>().p_collectionItemsz;
		string[] wear = { "BS", "WW", "FT", "MW", "FN", "ST BS", "ST WW", "ST FT", "ST MW", "ST FN" };
		i = 0;
		foreach (Transform tile in CollectionCheckTiles.transform)
		{
			if (i < lists[open].Count)
			{
				int id = lists[open][i].id;
				string have = string.Join(" ", Enumerable.Range(0, 10).Where(s => owned[id * 15 + s]).Select(s => wear[s]));
				touchScript.setItemIcon(tile.gameObject, id);
				foreach (Transform child in tile)
				{
					if (child.name == "itemQuality")
						child.GetComponent<TextMesh>().text = have;
					else if (child.name == "itemCheckmark")
						child.gameObject.SetActive(have.Length > 0);
				}
			}
			tile.gameObject.SetActive(i < lists[open].Count);
			i++;
		}
		CollectionCheck.SetActive(true);
		Camera.main.transform.position = new Vector3(CollectionCheck.transform.position.x, CollectionCheck.transform.position.y, -9);
	}

	void Update()
	{
		// A touch is read as a tap or swipe on the list only if it began while the page was already on screen and the
		// camera stayed put until it ended, so the taps that open the page or close CollectionCheck are not read.
		bool wasShown = shown;
		shown = CollectionTiles.activeInHierarchy;
		if (!shown)
		{
			// A popup closed on another page leaves no touch to ignore here.
			RankUpIgnoreNextTouch = false;
			return;
		}
		if (lists == null)
			ChangeList(CollectionType, -1, -1);
		if (Input.touchCount == 0)
			return;
		Touch t = Input.GetTouch(0);
		Vector3 p = Camera.main.ScreenToWorldPoint(t.position);
		if (t.phase == TouchPhase.Began)
		{
			down = wasShown && !RankUpPageActive && !CollectionCheck.activeSelf;
			touchStart = p;
			touchCamera = Camera.main.transform.position;
		}
		if (t.phase != TouchPhase.Ended)
			return;
		if (RankUpIgnoreNextTouch)
		{
			RankUpIgnoreNextTouch = false;
			return;
		}
		if (!down || touchCamera != Camera.main.transform.position)
			return;
		down = false;
		float swipe = p.y - touchStart.y;
		if (Mathf.Abs(swipe) > 1f)
		{
			ChangeList(CollectionType, top + (swipe > 0 ? 1 : -1) * CollectionTiles.transform.childCount, -1);
			return;
		}
		RaycastHit2D hit = Physics2D.Raycast(p, Vector2.zero);
		if (hit && hit.transform.parent == CollectionTiles.transform)
			ChangeList(CollectionType, top, int.Parse(hit.transform.name));
	}
}
