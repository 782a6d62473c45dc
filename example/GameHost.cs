// The start: builds the objects that the Unity scene would hold, runs the frame loop,
// delivers taps and keyboard text and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class GameHost
{
	// The scripts that sit on the objects of these names (touchHandler's own object carries OptionsScript too).
	static readonly Dictionary<string, Type[]> Scripts = new Dictionary<string, Type[]> {
		{ "touchHandler", new[] { typeof(touchHandler), typeof(OptionsScript), typeof(AudioSource) } },
		{ "saveScript", new[] { typeof(saveData) } }, { "itemdata", new[] { typeof(itemsDatabase2) } },
		{ "pricedata", new[] { typeof(prices) } }, { "namez", new[] { typeof(names) } },
		{ "Jackpot", new[] { typeof(JackpotScript) } }, { "coinflipScript", new[] { typeof(CoinflipScript) } },
		{ "adsHandler", new[] { typeof(AdmobAdManager) } }, { "fade", new[] { typeof(CaseScreenFade) } },
		{ "winScreen", new[] { typeof(winScript) } }, { "cWinScreen", new[] { typeof(winScript) } }, { "InventoryTiles", new[] { typeof(inventoryTiles) } },
		{ "ShopSkinBalanceGem", new[] { typeof(BalanceGem) } },
		{ "startButtonGray", new[] { typeof(ButtonFader) } }, { "cButtonLeftGray", new[] { typeof(ButtonFader) } }, { "ContractMiddleGray", new[] { typeof(ButtonFader) } },
		{ "cButtonRightGray", new[] { typeof(ButtonFader) } }, { "JackpotStartButtonGray", new[] { typeof(ButtonFader) } }, { "JackpotButtonRightGray", new[] { typeof(ButtonFader) } },
	};
	static readonly string[] TileChildren = { "itemName", "itemNameShadow", "itemSkin", "itemSkinShadow", "itemPic",
		"itemRarity", "itemRarityTint", "itemQuality", "itemPrice", "itemPriceShadow", "itemHighlight", "itemCheckmark" };
	// Containers that the code walks by child: child count, child tag.
	static readonly Dictionary<string, (int count, string tag)> Containers = new Dictionary<string, (int, string)> {
		{ "possibledrops", (20, null) }, { "InventoryTiles", (12, "invTile") }, { "ContractTiles", (12, "conTile") },
		{ "ContractInventory", (10, "con2Tile") }, { "CoinflipTiles", (15, "coinTile") }, { "CoinflipContractTiles", (10, "coin2Tile") },
		{ "co_Tiles", (10, null) }, { "CoinflipDetailsTiles", (10, null) }, { "AvatarTiles", (15, "avtrTile") },
		{ "CollectionTiles", (10, null) }, { "CollectionCheckTiles", (20, null) }, { "UpgrInventoryTiles", (15, "upgrTile") },
		{ "ShopSkinTiles", (12, "shopTile") }, { "JackpotTiles", (12, "jackTile") }, { "JackpotContractTiles", (10, "jack2Tile") },
		{ "JackpotListTiles", (16, null) },
	};
	// Objects that carry the item children themselves, and panels with named children.
	static readonly string[] Parts = { "caseicon", "keyicon", "UpgrLeftItemIcon", "UpgrRightItemIcon" };
	static readonly Dictionary<string, string[]> Panels = new Dictionary<string, string[]> {
		{ "StatsMain", new[] { "Background", "TabsLine", "Option" } },
		{ "GamblingMenu", new[] { "GamblingBackground", "RouletteMenu", "RouletteBalance", "SlotMenu" } },
		{ "FilterQuality", Options(3) }, { "FilterQuality1", Options(8) }, { "FilterQuality2", Options(8) },
	};
	// The inventory filter dropdowns hold their options FilterQuality1 … n (the first two share the dropdowns' names).
	static string[] Options(int n) => Enumerable.Range(1, n).Select(i => "FilterQuality" + i).ToArray();
	// Where an object lies in the scene, when a panel that hides it matters to a job.
	static readonly Dictionary<string, string> Parents = Within(
		("co_Confirm", "co_Tiles CoinflipOfferJoinButton CoinflipOfferLeaveButton"),
		("co_CSelect", "CoinflipTiles CoinflipContractTiles CoinflipFadeLeft CoinflipFadeRight CoinflipButtonLeft CoinflipButtonRight CoinflipSelectValue"),
		("CoinflipMain", "CoinflipSidePicker CoinflipMainGame CoinflipMainDetails"),
		("CoinflipSidePicker", "CoinCTIcon CoinTIcon CoinCTIconHighlight CoinTIconHighlight CoinflipSideAcceptButton CoinflipSideLeaveButton"),
		("CoinflipMainGame", "CoinflipCoin CoinflipShadowCT CoinflipShadowT CoinflipCTText CoinflipTText CoinflipTriggerCT CoinflipTriggerT CoinflipMainStartBox CoinflipMainStarted"),
		("CoinflipMainStartBox", "CoinflipMainStartButton CoinflipMainLeaveButton"),
		("CoinflipMainStarted", "CoinflipMainResult CoinflipMainConfirmButton"),
		("CoinflipMainDetails", "CoinflipDetailsTiles CoinflipMainDetailsButton"),
		("ContractMenu", "menu0 menu1 menu2 menu3 menu4 menu5 menu6 menu7 menu8"),
		("JackpotSelect", "JackpotTiles JackpotContractTiles JackpotInvInfoText JackpotFadeLeft JackpotFadeRight JackpotButtonLeft JackpotButtonRight"),
		("JackpotBox", "JackpotListTiles JackpotBackgroundCollider"), ("JackpotEnded", "JackpotConfirmButton JackpotResultText"),
		("JackpotButtonPanel", "JackpotAddButton JackpotDiffButton JackpotDiffText JackpotStartButton"),
		("CollectionPage", "CollectionTiles"), ("CollectionCheck", "CollectionCheckTiles"), ("cWinScreen", "ContractMiddle cwinFooter cwinFooterShadow cwinWorn cwinWornShadow"),
		("BuyConfirm", "BuyConfirmYes BuyConfirmNo BuyConfirmText BuyConfirmBalanceNumber BuyConfirmPriceNumber BuyConfirmNewBalanceNumber"),
		("winScreen", "winHeader winFooter winFooterShadow winWorn winWornShadow winPic"), ("ShopBuy", Numbered("quality", 0, 9)),
		("WeaponShop", Numbered("shopcase", 1, 25)), ("SpecialShop", Numbered("shopspec", 1, 4) + " " + Numbered("shopsouvenir", 1, 8)), ("KnivesShop", Numbered("knifeshop", 1, 10)), ("RankupPopup", "RankUpConfirm RankupText"),
		("InventoryDetails", "ItemPicture ItemName QualityText TypeText ItemStripe PriceText CaseName InvSellButton InvRemoveButton invX InvSellGray InvSellCantSell InvSellGem InvSellNumber InvSellText"));
	static string Numbered(string name, int first, int last) => string.Join(" ", Enumerable.Range(first, last - first + 1).Select(i => name + i));
	// Grey covers that lie over other objects than the one they are named after (NAME + "Gray" lies over NAME); a tap
	// lays the cover over the object tapped, so that the cover takes the tap while the game shows it.
	static readonly Dictionary<string, string> Covers = Within(
		("RouletteSpinGray", "RouletteSpinButton"), ("RouletteBackGray", "RouletteBackButton"), ("UpgrBackGray", "UpgrBackButton"),
		("UpgrConfirmGray", "UpgrConfirmButton"), ("UpgrSelectConfirmGray", "UpgrSelectConfirmButton"), ("UpgrUpgradeGray", "UpgrUpgradeButton"),
		("RouletteBetGray", "RouletteRedButton RouletteGreenButton RouletteBlackButton"));
	// Fields (object.field) that the scene points at an object of another name: the contract result's win screen, the rank-up popup.
	static readonly Dictionary<string, string> Same = new Dictionary<string, string> {
		{ "swipeScript.RankUpPage", "RankupPopup" }, { "cWinScreen.startButtonGray", "ContractMiddleGray" }, { "cWinScreen.winHeader", "cwinHeader" },
		{ "cWinScreen.winPic", "cwinPic" }, { "cWinScreen.winFooter", "cwinFooter" }, { "cWinScreen.bigSeal", "cbigSeal" },
		{ "cWinScreen.smallSeal", "csmallSeal" }, { "cWinScreen.winWorn", "cwinWorn" }, { "cWinScreen.white", "cwhite" },
	};
	// Objects that the scene holds hidden at the start.
	static readonly string[] Hidden = { "winScreen", "cWinScreen", "BuyConfirm", "ShopBuy", "RankupPopup", "fade", "CollectionCheck", "JackpotSelect", "JackpotEnded", "JackpotStarting",
		"co_Confirm", "co_CSelect", "CoinflipMain", "InventoryDetails" };

	static Dictionary<string, string> Within(params (string parent, string children)[] list) =>
		list.SelectMany(p => p.children.Split(' ').Select(c => (c, p.parent))).ToDictionary(x => x.c, x => x.parent);

	public readonly Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();
	public touchHandler Game;
	int cells;
	readonly TextWriter output;

	public GameHost(string saveFolder, TextWriter output = null)
	{
		this.output = output ?? Console.Out;
		EngineHost.Reset();
		DG.Tweening.DOTween.KillAll();
		EngineHost.DataPath = saveFolder;
		EngineHost.Loading = true;
		GameObject cam = Make("cameraa", null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		Game = Make("touchHandler", null).GetComponent<touchHandler>();
		while (Fill()) { }
		EngineHost.Boot();
		Frame();
	}

	readonly List<MonoBehaviour> filled = new List<MonoBehaviour>();

	// Fills every null public GameObject / component field of every script not yet filled; true while new scripts appear.
	bool Fill()
	{
		var todo = EngineHost.Objects.SelectMany(o => o.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.gameObject == o)).Where(m => !filled.Contains(m)).ToList();
		foreach (MonoBehaviour script in todo) {
			filled.Add(script);
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.FieldType.IsArray && IsSceneType(f.FieldType.GetElementType())) {
					var arr = (Array)f.GetValue(script);
					for (int i = 0; arr != null && i < arr.Length; i++)
						if (arr.GetValue(i) == null || arr.GetValue(i).Equals(null))
							arr.SetValue(Resolve(f.Name + "[" + i + "]", f.FieldType.GetElementType()), i);
				} else if (IsSceneType(f.FieldType) && (f.GetValue(script) == null || f.GetValue(script).Equals(null))) {
					f.SetValue(script, Resolve(Same.TryGetValue(script.name + "." + f.Name, out string same) ? same : f.Name, f.FieldType));
				}
			}
		}
		return todo.Count > 0;
	}

	static bool IsSceneType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

	object Resolve(string name, Type type)
	{
		if (typeof(MonoBehaviour).IsAssignableFrom(type)) {
			var existing = EngineHost.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
			if (existing != null) return existing;
		}
		GameObject go = Named.TryGetValue(name, out var g) ? g : Make(name, null);
		if (type == typeof(GameObject)) return go;
		if (type == typeof(Transform)) return go.transform;
		return go.GetComponent(type) ?? go.AddComponent(type);
	}

	// One scene object: a text, a sprite, a sound, particles and a collider in a cell of its own, so a tap on it hits it.
	public GameObject Make(string name, Transform parent)
	{
		bool named = parent == null;
		if (named && name.EndsWith("Gray")) // a cover is made after what it lies over, so that it takes the tap
			foreach (string under in Covers.Where(c => c.Value == name).Select(c => c.Key).DefaultIfEmpty(name.Substring(0, name.Length - 4)))
				if (!Named.ContainsKey(under)) Make(under, null);
		if (named && (Parents.TryGetValue(name, out string p) || name.EndsWith("Gray") && Parents.TryGetValue(name.Substring(0, name.Length - 4), out p)))
			parent = (Named.TryGetValue(p, out GameObject pg) ? pg : Make(p, null)).transform;
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (named) Named[name] = go;
		go.AddComponent<TextMesh>();
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		go.AddComponent<ParticleSystem>();
		go.AddComponent<BoxCollider2D>().offset = new Vector2(++cells * 100, 10000);
		if (!named) return go;
		if (Scripts.TryGetValue(name, out Type[] types))
			foreach (Type t in types) if (go.GetComponent(t) == null) go.AddComponent(t);
		if (Containers.TryGetValue(name, out var c))
			for (int i = 0; i < c.count; i++) {
				GameObject tile = Tile(i.ToString(), go.transform);
				if (c.tag != null) tile.tag = c.tag;
				if (name == "ShopSkinTiles") tile.transform.GetChild(0).gameObject.AddComponent<ShopSkinHandler>();
			}
		if (Parts.Contains(name))
			ItemChildren(go.transform);
		if (Panels.TryGetValue(name, out string[] children))
			foreach (string child in children) Make(child, go.transform);
		if (name == "dropStrip" || name == "JackpotDropStrip") // the jackpot strip lies on its own screen, off spinFinish's ray
			for (int i = 0; i < 27; i++) {
				GameObject tile = Tile(i.ToString(), go.transform);
				tile.transform.localPosition = new Vector3(i * 1.742469213f, name == "dropStrip" ? 3 : -17, 0);
				var box = tile.GetComponent<BoxCollider2D>();
				box.offset = Vector2.zero;
				box.size = new Vector2(1.742469213f, 1);
			}
		if (Hidden.Contains(name)) go.SetActive(false);
		return go;
	}

	GameObject Tile(string name, Transform parent)
	{
		GameObject tile = Make(name, parent);
		ItemChildren(tile.transform);
		return tile;
	}

	void ItemChildren(Transform t)
	{
		foreach (string child in TileChildren) Make(child, t);
	}

	GameObject Find(string path)
	{
		// A name that an object has whole (such as "Roulette1/2"), else the end of a path of names.
		bool whole = EngineHost.Objects.Any(o => o.name == path);
		IEnumerable<GameObject> found = EngineHost.Objects.Where(o => o.activeInHierarchy && (whole ? o.name == path : ("/" + Path(o.transform)).EndsWith("/" + path)));
		return found.FirstOrDefault(o => o.GetComponent<BoxCollider2D>() != null && o.GetComponent<BoxCollider2D>().enabled)
			?? found.FirstOrDefault();
	}

	public void Frame() => EngineHost.Frame(1f / 60f);

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
	}

	// A finger lands on the object's collider for one frame and lifts off on the next, moved up by `move` world units
	// (a swipe); a tap on a name that no object holds makes that button.
	public void Tap(string path, float move = 0)
	{
		GameObject target = Find(path);
		if (target == null && !EngineHost.Objects.Any(o => o.name == path || path.StartsWith(o.name + "/")))
			target = Make(path, null);
		if (target == null) { output.WriteLine(path + " is not on screen"); Frame(); return; }
		var box = target.GetComponent<BoxCollider2D>();
		Vector3 p = target.transform.position;
		var world = new Vector3(p.x + box.offset.x, p.y + box.offset.y, p.z);
		string cover = Covers.TryGetValue(target.name, out string c) ? c : Covers.ContainsValue(target.name + "Gray") ? "" : target.name + "Gray";
		if (Named.TryGetValue(cover, out GameObject gray)) {
			Vector3 g = gray.transform.position;
			gray.GetComponent<BoxCollider2D>().offset = new Vector2(world.x - g.x, world.y - g.y);
		}
		EngineHost.Touch(Camera.main.WorldToScreenPoint(world), Camera.main.WorldToScreenPoint(world + new Vector3(0, move, 0)));
		Frame();
		Frame();
	}

	public void Type(string text)
	{
		if (EngineHost.Keyboard != null) EngineHost.Keyboard.text = text;
		Frame();
	}

	public void Done()
	{
		if (EngineHost.Keyboard != null) EngineHost.Keyboard.done = true;
		Frame();
	}

	public void Call(string method, string[] args)
	{
		MethodInfo m = typeof(touchHandler).GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
		if (m == null) { output.WriteLine("no public method " + method); return; }
		m.Invoke(Game, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
		Frame();
	}

	// The texts of the active TextMesh objects (or of NAME and what lies under it), one a line.
	public string Show(string path = null)
	{
		IEnumerable<GameObject> objects = EngineHost.Objects.Where(o => o.activeInHierarchy);
		if (path != null) {
			GameObject root = Find(path);
			if (root == null) return path + " is not on screen\n";
			objects = objects.Where(o => Under(o.transform, root.transform));
		}
		var sb = new StringBuilder();
		foreach (GameObject o in objects) {
			var text = o.GetComponent<TextMesh>();
			if (text != null && !string.IsNullOrEmpty(text.text))
				sb.Append(Path(o.transform)).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
		}
		return sb.ToString();
	}

	static bool Under(Transform t, Transform root)
	{
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}

	static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

	// Runs one command line; false on quit.
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0]) {
			case "tap": Tap(arg); break;
			case "swipe": Tap(arg.Substring(0, arg.LastIndexOf(' ')), arg.EndsWith(" up") ? 2 : -2); break;
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "type": Type(arg ?? ""); break;
			case "done": Done(); break;
			case "call": Call(arg.Split(' ')[0], arg.Split(' ').Skip(1).ToArray()); break;
			case "show": output.Write(Show(arg)); break;
			case "quit": return false;
			case "": break;
			default: output.WriteLine("commands: tap NAME, swipe NAME up|down, wait SECONDS, type TEXT, done, call METHOD, show [NAME], quit"); break;
		}
		return true;
	}
}
