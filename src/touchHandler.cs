/*
 * Switches the game's pages and overlays and keeps the header tabs, contract lists, shop tiles and
 * player rank on screen in step with the save data. Each page switch swaps the background sprite,
 * places Page2 relative to the inventory tiles' tileswitchpage, moves the header pointer under the
 * chosen tab and slides any open stats, rank-up, options, patch-notes or tutorial overlay off to x
 * = -5. The stats overlay shows one panel at a time by putting one of super1..super11 at x = 0 and
 * the rest at x = -10, while tab taps slide the skins, cases and gambling tabs in and out with
 * DOTween. Contract lists flow from activateContract through refreshConInventory into drawConTiles
 * and setSkinIcon, reading the save entries in sScript and the prices in pricez. AddXP raises the
 * rank and refreshes the profile through RefreshProfile, and LockHeader grays the header tabs from
 * two separate lock flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;

public partial class touchHandler : MonoBehaviour {

    /* Scripts */
    public int Avatarpage, profileSource;
    /// <summary>
    /// While rouletteSpinning is set, SelectGamblingTab, SelectSkinTab and SelectCaseTab end the
    /// spin through next_wheel_stop instead of switching tabs. contractStatTrak and contractQuality
    /// together decide which save entries activateContract puts into the contract list.
    /// </summary>
    public bool spinning, rouletteSpinning,contractStatTrak;
    /* ~Scripts */
    /* Variables */
    public bool ContractActive;
    public bool keyboardOn, keyboardOnBet;
    public int currentCase, itemsamount, currentPage;
    public int selectedItem;
    /// <summary>
    /// contractQuality is matched exactly against each item's quality in activateContract;
    /// ccurrentPage is the contract list page, reset to 0 on entry and clamped to the last page by
    /// refreshConInventory.
    /// </summary>
    public int contractQuality, ccurrentPage;
    public GameObject cameraa, headerPointer, fade, possibledrops, caseicon,
        keyicon, background, startButtonText, startButtonTextShadow, startButtonGray, selectCase,
        spinWheel, dropStrip, winScreen,
        winPic, winFooter, winFooterShadow, bigSeal, smallSeal,
        bclick, beep, swoosh, no, sell, coin, lose, brollover,
        crateopen, cratescroll, crateselect, pagescroll, unbox1, unbox2, unbox3, unbox4, unbox5, unbox6,
        PageText, ItemsText, InventoryTiles, FadeLeft, FadeRight,
        ButtonMiddle, ButtonMiddleGray, ContractInventory,
        ContractMenu, cWinScreen,
        ContractFadeLeft, ContractFadeRight, cButtonLeftGray, cButtonRightGray, ContractTiles,
        cwinHeader, cwinHeaderShadow, cwinPic, cwinFooter, cwinFooterShadow, cbigSeal, csmallSeal, ContractMiddle, ContractMiddleGray,
        containerInfo, WelcomeScreen,
        winWorn, winWornShadow, cwinWorn, cwinWornShadow, selectCaseStar,
        FilterQuality, FilterQuality1, FilterQuality2,
        FilterQualityText, FilterQualityText1, FilterQualityText2,
        casesBackground, Notification, adsHandler, caseInfoText, InventoryInfoText, ContractsInfoText, ConInvInfoText,
        winScreenHeader, winScreenFooter, cwinScreenHeader, cwinScreenFooter, pSparkles, cpSparkles,
        Coinflip,JackpotCoinflip, InventoryDetails, Page2,
        HeaderMain, StatsPage, ProfilePage, RanksPage, Page4, OptionsPointer, HeaderProfile, XPBar, AvatarTiles;
    /// <summary>
    /// AddXP turns this object off and then on again whenever a rank is gained.
    /// </summary>
    public ParticleSystem RankupParticle;
    public TextMesh CaseName, ItemName, QualityText, TypeText, PriceText, PlayerName, XPText, RankText,ChangeNickname,ChangeNicknameTip, RankupText;
    public SpriteRenderer selectCaseIconHighlight, startFade, ItemStripe, ItemPicture,
        RankIcon, PlayerAvatar, RankupIcon;
    /* ~Variables */
    /* Tool */
    Vector3 vec;
    /* ~Tool */

    /* Variables */
    public bool jackpotSpinning;
    TextMesh FilterText, FilterText1, FilterText2;
	/* ~Variables */
    /* Sounds */
    public AudioSource bclick1, brollover1, crateopen1, cratescroll1, crateselect1, pagescroll1, beep1, swoosh1, no1, sell1,lose1,coin1;
    /* ~Sounds */
    /* Header Pointer */
    public GameObject CasesText, InventoryText, ContractsText, JackpotText, HeaderPointer;
    /// <summary>
    /// LockHeader recolors these four labels, using c_buttongray for a locked tab and opaque white
    /// for an open one.
    /// </summary>
    TextMesh CasesTextMesh, InventoryTextMesh, ContractsTextMesh, JackpotTextMesh;

    /// <summary>
    /// The colliders take taps on the header tabs; LockHeader turns them off so a locked tab cannot
    /// be tapped.
    /// </summary>
    BoxCollider2D CasesTextCollider, InventoryTextCollider, ContractsTextCollider, JackpotTextCollider;
    /// <summary>
    /// Every page switch resets flipX to false so the pointer faces its default way under the new
    /// tab.
    /// </summary>
    SpriteRenderer HeaderPointerRenderer;
    /* ~Header Pointer */

    /* Variables */
    int snd, oldsnd, roulettesnd, rouletteoldsnd, FilterOpened;
    /* ~Variables */
    BoxCollider2D[] spincolliders;
    public GameObject itemdata;
    /// <summary>
    /// Item database; RefreshShopBuy, ShopFirst and Update look skins up by id in it.
    /// </summary>
    itemsDatabase2 itemz;
    public swipeList swipeScript;
    public GameObject pricedata;
    /// <summary>
    /// Price table: PricesDatabase[id].p_price holds ten slots, read as (stattrak ? 5 : 0) + 4 -
    /// worn. For example a StatTrak Field-Tested skin with worn = 2 reads slot 5 + 4 - 2 = 7, and a
    /// plain Factory New one (worn = 0) reads slot 4.
    /// </summary>
    prices pricez;
    public GameObject Jackpot;
    JackpotScript jackpotScript;
    GameObject lasthit;
    names namesScript;
    public GameObject saveScript,namez,coinflipScript;
    /// <summary>
    /// Save data: balance (getFortuna/setFortuna, p_currentGem), level, XP, nickname, avatar,
    /// inventory entries (gameSave) and the collection flags; most methods here read or write
    /// through it.
    /// </summary>
    saveData sScript;
    CoinflipScript cScr;
    /* Reward */
    public GameObject RewardMain, NotificationBackground;
    public TextMesh RewardNumber;
    /* ~Reward */
    /* Inventory Sell */
    public GameObject InvSellGem, InvSellGray, InvSellCantSell, InvSellText;
    public TextMesh InvSellNumber;
    /* ~Inventory Sell */
    /* Variables */
    public int currentItemGemPrice;
    public int casinoMode;
    /* AdBreak */
    public GameObject AdBreak, AdX;
    public bool AdBreakCloseable;
    /* ~AdBreak */
	/* Upgrader */

    public GameObject UpgraderPage,UpgrUpgradeGray,UpgrLeftItemIcon,UpgrRightItemIcon,UpgrBackGray,UpgrRefreshIcon,UpgrConfirmButton,UpgrConfirmGray,UpgrUpgradeButton;
	public TextMesh UpgrRightItemText,UpgrUpgradeText,UpgrChancesText,UpgrPercentText,UpgrRefreshTimer;
	public SpriteRenderer UpgrResultFade,UpgrRefreshButton,UpgrWeaponIcon;
	int u_Multiplier,u_ArrowGlowing;
	/// <summary>
	/// u_RefreshTimer holds the countdown tween built by u_RefreshFakeTimer; every new countdown
	/// replaces the stored reference.
	/// </summary>
	public Tween u_ArrowGlowTween,u_RefreshTimer;
	public ParticleSystem u_Particles;
	int u_currentPage,u_SelectedMultiplier;
	saveInfo u_selectedItem,u_tmpSelectedItem;

	public GameObject UpgrFadeLeft,UpgrFadeRight, UpgrInventoryTiles, UpgraderSelect,UpgrSelectConfirmGray;
	saveInfo upgrWinSkin;
	bool u_UpgraderRunning;
	/* ~Upgrader */
	/* Stats */
	public GameObject StatsMain,SkinsTab,CasesTab,GamblingTab;
	public TextMesh LabelSkins,LabelCases,LabelGambling,InvValue,InvBalanceText;
	public string nicknametemp;
    public TouchScreenKeyboard nicknamekeyboard;
    public GameObject GamblingMenu;
	TextSize ts;
	/* ~Stats */
	/* Roulette */
	public GameObject RouletteMain,RouletteWheel,RouletteSpinButton,RouletteBalanceGem,RouletteBetGem,RouletteRedGem,RouletteGreenGem,RouletteBlackGem,RouletteResultGem,RouletteResult;
	public SpriteRenderer RouletteSpinGray,RouletteBetGray,RouletteBackGray,RouletteResultFade;
	public TextMesh RouletteSpinText,RouletteBalanceNumber,RouletteBetText,RouletteRedBet,RouletteGreenBet,RouletteBlackBet,RouletteResultText,RouletteResultNumber;

	/// <summary>
	/// rouletteResultState is set back to 0 by removeRouletteLabels, which every gambling or stats
	/// switch calls before it changes panels.
	/// </summary>
	public int currentBet,currentBetRed,currentBetGreen,currentBetBlack,lockedBetRed,lockedBetGreen,lockedBetBlack,rouletteResultState;
	public TextSize RouletteFont40,RouletteFont30;
	public ParticleSystem RouletteFlyingGems;
	ParticleSystem.EmissionModule RouletteFlyingGemsEmission;
	/* ~Roulette */
	/* Shop */
	public GameObject CollectionPage, ShopMenu, ShopSkin, ShopBuy, BuyConfirm, ShopBlock, ShopBlockLevel, WeaponShop, SpecialShop, KnivesShop;
	public TextMesh WeaponsLabel, SpecialLabel, KnivesLabel, ShopBlockText, ShopSkinCollectionText, ShopSkinBalanceNumber, ShopBuySkinBalanceNumber, ShopBuyPicName, 
	ShopBuyBalanceNumber,BuyConfirmText,BuyConfirmBalanceNumber,BuyConfirmNewBalanceNumber,BuyConfirmPriceNumber;
	public GameObject ShopSkinBalanceGem, ShopSkinTiles, ChangeShopPageLeft, ChangeShopPageRight, BuyConfirmTextGem;
	public SpriteRenderer ShopBuyPicPic, ShopBuyPicStripe;
	public int ShopSkinPage;
	/* ~Shop */
	public Tween changeColorTween;
	// Start refreshes the inventory through this.
	void it_Update ()
	{
		refreshInventory ();
	}
	
	/* Switch Pages */
	void switchToCasePage()
	{
		// The tab label grows to 1.2 only when the pointer is not over an EventSystem UI object.
		if (!(EventSystem.current.IsPointerOverGameObject()))
			CasesText.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

		// Pointer direction is reset before it is moved under the Cases tab.
		HeaderPointerRenderer.flipX = false;

        // Plays the AudioSource on this same object as the switch sound.
        GetComponent<AudioSource>().Play();
		// The background is lifted to y = 2 and set back to y = 0 in the same call, so it ends at
		// y = 0 with its x and z kept.
		vec = background.transform.localPosition;
		vec.y = 2;
		background.transform.localPosition = vec;
		// Resources.Load reads the sprite by its path under a Resources folder, here
		// "background2".
		background.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("background2");
		vec.y = 0;
		background.transform.localPosition = vec;

		// Page2 is moved only when it is off zero. From the left, a position below -300 becomes
		// tileswitchpage, anything between -300 and 0 becomes tileswitchpage + 200; e.g. x = -150
		// goes to tileswitchpage + 200. At exactly 0 it stays put.
		if (Page2.transform.localPosition.x < 0) {
			// The -300 split picks between two targets that differ by 200 units.
			if (Page2.transform.localPosition.x < -300)
				Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
			else
				Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage + 200, 0, 1);
		}
		else if (Page2.transform.localPosition.x > 0) {
			// Mirror of the negative branch: above 300 goes to -tileswitchpage, between 0 and 300
			// goes to -tileswitchpage - 200.
			if (Page2.transform.localPosition.x > 300)
				Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
			else
				Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage - 200, 0, 1);
		}
        /* Buttons */
        /* New Pointer */
        if (CasesText.transform.localPosition.x == -3f)
        {
			// When CasesText sits at x = -3 the pointer goes to a fixed x of 0.75 and 0.45 below
			// the label; any other label position puts it straight under the label, 0.55 below.
			HeaderPointer.transform.localPosition = new Vector3(0.75f, CasesText.transform.localPosition.y - 0.45f, HeaderPointer.transform.localPosition.z);
		}
        else
        {
			// Default placement: same x as the label and 0.55 lower, with the pointer's own z
			// kept.
			HeaderPointer.transform.localPosition = new Vector3(CasesText.transform.localPosition.x, CasesText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
		}

        /* ~Buttons */
		if (StatsMain.transform.localPosition.x <= 1.5f)
			StatsMain.transform.DOLocalMove(new Vector3(-5f, StatsMain.transform.localPosition.y, StatsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		// Each overlay whose x is 1.5 or less slides to x = -5 over 0.3 s with OutCubic easing,
		// keeping its y and z; overlays already right of 1.5 are left alone.
		if (RankupPopup.transform.localPosition.x <= 1.5f)
			RankupPopup.transform.DOLocalMove(new Vector3(-5f, RankupPopup.transform.localPosition.y, RankupPopup.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (OptionsMain.transform.localPosition.x <= 1.5f)
			OptionsMain.transform.DOLocalMove(new Vector3(-5f, OptionsMain.transform.localPosition.y, OptionsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (PatchNotesMain.transform.localPosition.x <= 1.5f)
			PatchNotesMain.transform.DOLocalMove(new Vector3(-5f, PatchNotesMain.transform.localPosition.y, PatchNotesMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (TutorialMain.transform.localPosition.x <= 1.5f)
			TutorialMain.transform.DOLocalMove(new Vector3(-5f, TutorialMain.transform.localPosition.y, TutorialMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
	}

	/// <summary>
	/// Runs the same steps as switchToCasePage, with the "background4" sprite and the pointer
	/// placed under ContractsText.
	/// </summary>
	void switchToContractPage()
	{
		if (!(EventSystem.current.IsPointerOverGameObject()))
			ContractsText.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

		// Pointer direction is reset before it is placed under the Contracts tab.
		HeaderPointerRenderer.flipX = false;

        // Same switch sound as the other header pages.
        GetComponent<AudioSource>().Play();

		vec = background.transform.localPosition;
		vec.y = 2;
		background.transform.localPosition = vec;
		// The Contracts page loads the "background4" sprite.
		background.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("background4");
		vec.y = 0;
		background.transform.localPosition = vec;

		// Same Page2 placement rule as in switchToCasePage, split at -300 and 300.
		if (Page2.transform.localPosition.x < 0) {
			if (Page2.transform.localPosition.x < -300)
				Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
			else
				Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage + 200, 0, 1);
		}
		else if (Page2.transform.localPosition.x > 0) {
			if (Page2.transform.localPosition.x > 300)
				Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
			else
				Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage - 200, 0, 1);
		}
         /* Buttons */
         /* New Pointer */
        if (ContractsText.transform.localPosition.x == -1f)
        {
			// When ContractsText is at x = -1 the pointer uses a fixed x of 0.95; otherwise it
			// sits right under the label.
			HeaderPointer.transform.localPosition = new Vector3(0.95f, ContractsText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
		}
        else
        {
			HeaderPointer.transform.localPosition = new Vector3(ContractsText.transform.localPosition.x, ContractsText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
		}
        /* ~Buttons */
		if (StatsMain.transform.localPosition.x <= 1.5f)
			StatsMain.transform.DOLocalMove(new Vector3(-5f, StatsMain.transform.localPosition.y, StatsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (RankupPopup.transform.localPosition.x <= 1.5f)
			RankupPopup.transform.DOLocalMove(new Vector3(-5f, RankupPopup.transform.localPosition.y, RankupPopup.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (OptionsMain.transform.localPosition.x <= 1.5f)
			OptionsMain.transform.DOLocalMove(new Vector3(-5f, OptionsMain.transform.localPosition.y, OptionsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (PatchNotesMain.transform.localPosition.x <= 1.5f)
			PatchNotesMain.transform.DOLocalMove(new Vector3(-5f, PatchNotesMain.transform.localPosition.y, PatchNotesMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (TutorialMain.transform.localPosition.x <= 1.5f)
			TutorialMain.transform.DOLocalMove(new Vector3(-5f, TutorialMain.transform.localPosition.y, TutorialMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
	}

	/// <summary>
	/// Differs from the other header switches: it plays no sound, loads "jackpotbg" and snaps Page2
	/// straight to x = 0.
	/// </summary>
	void switchToJackpotPage()
	{
		if (!(EventSystem.current.IsPointerOverGameObject()))
			JackpotText.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

		// Pointer direction is reset before it is placed under the Jackpot tab.
		HeaderPointerRenderer.flipX = false;

		vec = background.transform.localPosition;
		vec.y = 2;
		background.transform.localPosition = vec;
		// The Jackpot page has its own background sprite, "jackpotbg".
		background.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("jackpotbg");
		vec.y = 0;
		background.transform.localPosition = vec;

		// Any non-zero Page2 x is reset to 0 here, with no tileswitchpage offset.
		if (Page2.transform.localPosition.x != 0)
			Page2.transform.localPosition = new Vector3(0f, 0, 1);

        /* Buttons */
        /* New Pointer */
        if (JackpotText.transform.localPosition.x==0)
        {
			// When JackpotText sits at x = 0 the pointer goes to a fixed x of 2.75 - 0.1 = 2.65,
			// 0.55 below the label.
			HeaderPointer.transform.localPosition = new Vector3(2.75f - 0.1f, JackpotText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
		}
        else
        {
			// Otherwise the pointer follows the label's own x.
			HeaderPointer.transform.localPosition = new Vector3(JackpotText.transform.localPosition.x, JackpotText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
		}
        /* ~Buttons */
		if (StatsMain.transform.localPosition.x <= 1.5f)
			StatsMain.transform.DOLocalMove(new Vector3(-5f, StatsMain.transform.localPosition.y, StatsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (RankupPopup.transform.localPosition.x <= 1.5f)
			RankupPopup.transform.DOLocalMove(new Vector3(-5f, RankupPopup.transform.localPosition.y, RankupPopup.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (OptionsMain.transform.localPosition.x <= 1.5f)
			OptionsMain.transform.DOLocalMove(new Vector3(-5f, OptionsMain.transform.localPosition.y, OptionsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (PatchNotesMain.transform.localPosition.x <= 1.5f)
			PatchNotesMain.transform.DOLocalMove(new Vector3(-5f, PatchNotesMain.transform.localPosition.y, PatchNotesMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
		if (TutorialMain.transform.localPosition.x <= 1.5f)
			TutorialMain.transform.DOLocalMove(new Vector3(-5f, TutorialMain.transform.localPosition.y, TutorialMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
	}
	/* ~Switch Pages */





	/* Upgrader */
	float refreshTime;
	/// <summary>
	/// Read by switchToStats: 1 starts the stats overlay at its final x of 0.17, 0 starts it at
	/// -3.07 so it slides in.
	/// </summary>
	int startingScene;

	/// <summary>
	/// Counts refreshTime down to 0 over refreshTime seconds with linear easing, so the value drops
	/// by one per second; starting at 57 the countdown lasts 57 s.
	/// </summary>
	public void u_RefreshFakeTimer()
	{
		// OnUpdate redraws the label on every tween step and OnComplete re-enables the refresh
		// button.
		u_RefreshTimer = DOTween.To(() => refreshTime, x => refreshTime = x, 0, refreshTime).SetEase(Ease.Linear).OnUpdate(u_RefreshTimerUpdate).OnComplete(u_RefreshTimerComplete);
			
	}
	/// <summary>
	/// Shows refreshTime as m:ss, padding seconds below 10 with a zero.
	/// </summary>
	void u_RefreshTimerUpdate()
	{
		// e.g. refreshTime = 125.4 gives minutes = 2 and seconds = floor(125.4 - 120) = 5, shown
		// as "2:05".
		int minutes = Mathf.FloorToInt (refreshTime / 60f);
		int seconds = Mathf.FloorToInt (refreshTime - minutes * 60);
		// The extra "0" keeps two digits for seconds, so 5 seconds reads ":05" instead of ":5".
		if (seconds < 10)
			UpgrRefreshTimer.text = minutes + ":0" + seconds;
		else
			UpgrRefreshTimer.text = minutes + ":" + seconds;

	}

	/// <summary>
	/// Ends a countdown: it stores the next length and brings the refresh button back, but starts
	/// no new tween itself.
	/// </summary>
	void u_RefreshTimerComplete()
	{
		// 57 seconds becomes the length of the next countdown started by switchToUpgraderPage.
		refreshTime = 57;
		UpgrRefreshButton.color = new Color (1f, 1f, 1f, 0.8f);
		UpgrRefreshIcon.SetActive (true);
	}


    /// <summary>
    /// Opens the Upgrader page, carries on or finishes the refresh countdown, and then places
    /// Page2, the pointer and the overlays as switchToContractPage does.
    /// </summary>
    void switchToUpgraderPage()
    {
        // The page is set at once to (8.5, 0.3, 0) with no tween.
        UpgraderPage.transform.localPosition = new Vector3(8.5f,0.3f,0);

        // With more than 1 s left the countdown starts again from the remaining value; otherwise
        // it is finished at once, which resets refreshTime to 57.
        if (refreshTime > 1) u_RefreshFakeTimer();
        else u_RefreshTimerComplete();

        vec = background.transform.localPosition;
        vec.y = 2;
        background.transform.localPosition = vec;
        // The Upgrader page uses the same "background4" sprite as the Contracts page.
        background.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("background4");
        vec.y = 0;
        background.transform.localPosition = vec;

        if (Page2.transform.localPosition.x < 0)
        {
            if (Page2.transform.localPosition.x < -300)
                Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
            else
                Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage + 200, 0, 1);
        }
        else if (Page2.transform.localPosition.x > 0)
        {
            if (Page2.transform.localPosition.x > 300)
                Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
            else
                Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage - 200, 0, 1);
        }
        /* Buttons */
        /* New Pointer */
        if (ContractsText.transform.localPosition.x == -1f)
        {
            // The pointer is placed under ContractsText, just as on the Contracts page.
            HeaderPointer.transform.localPosition = new Vector3(0.95f, ContractsText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
        }
        else
        {
            HeaderPointer.transform.localPosition = new Vector3(ContractsText.transform.localPosition.x, ContractsText.transform.localPosition.y - 0.55f, HeaderPointer.transform.localPosition.z);
        }
        /* ~Buttons */
        if (StatsMain.transform.localPosition.x <= 1.5f)
            StatsMain.transform.DOLocalMove(new Vector3(-5f, StatsMain.transform.localPosition.y, StatsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
        if (RankupPopup.transform.localPosition.x <= 1.5f)
            RankupPopup.transform.DOLocalMove(new Vector3(-5f, RankupPopup.transform.localPosition.y, RankupPopup.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
        if (OptionsMain.transform.localPosition.x <= 1.5f)
            OptionsMain.transform.DOLocalMove(new Vector3(-5f, OptionsMain.transform.localPosition.y, OptionsMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
        if (PatchNotesMain.transform.localPosition.x <= 1.5f)
            PatchNotesMain.transform.DOLocalMove(new Vector3(-5f, PatchNotesMain.transform.localPosition.y, PatchNotesMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
        if (TutorialMain.transform.localPosition.x <= 1.5f)
            TutorialMain.transform.DOLocalMove(new Vector3(-5f, TutorialMain.transform.localPosition.y, TutorialMain.transform.localPosition.z), 0.3f).SetEase(Ease.OutCubic);
    }

    /* Stats */
    public void starterSwitchToStats()
	{
		// Both entry points set startingScene first, because switchToStats reads it to choose
		// where the overlay starts.
		startingScene = 1;
		switchToStats ();
	}

	public void starterSwitchToCase()
	{
		// 0 makes switchToStats start the overlay at x = -3.07 so it slides in to 0.17.
		startingScene = 0;
		switchToStats ();
	}
	/// <summary>
	/// Second entry point that only forwards to switchToJackpotPage.
	/// </summary>
	void switchToJackpotPage2()
	{
		switchToJackpotPage ();
	}
	/// <summary>
	/// Clears the roulette result, then turns on only GamblingBackground and RouletteMenu and drops
	/// each from y = 2 to 0 over 0.3 s; every other child of GamblingMenu is turned off.
	/// </summary>
	void switchToGamblingMenu()
	{
		removeRouletteLabels ();
		foreach (Transform child in GamblingMenu.transform)
		{
			// Children are matched by GameObject name, so renaming them in the scene changes what
			// is shown.
			if (child.name == "GamblingBackground" || child.name == "RouletteMenu")
			{
				child.gameObject.SetActive(true);
				child.localPosition = new Vector3(0,2,0);
				// The y = 2 start set just above is what makes the panel drop into view.
				child.DOLocalMoveY (0, 0.3f).SetEase (Ease.OutCubic);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Like switchToGamblingMenu but also keeps RouletteBalance, and moves the matched children to
	/// the origin at once through a zero-length tween.
	/// </summary>
	void switchToRouletteMenu()
	{
		foreach (Transform child in GamblingMenu.transform)
		{
			if (child.name == "GamblingBackground" || child.name == "RouletteMenu"|| child.name == "RouletteBalance")
			{
				child.gameObject.SetActive(true);
				// A duration of 0 places the child at (0,0,0) with no visible motion.
				child.DOLocalMove (new Vector3(0,0,0),0);
			}                                    
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Slides GamblingBackground and SlotMenu in from x = 9; when a slide finishes,
	/// switchToSlotMachine_ also turns RouletteBalance on.
	/// </summary>
	void switchToSlotMachine()
	{
		removeRouletteLabels ();
		foreach (Transform child in GamblingMenu.transform)
		{
			if (child.name == "GamblingBackground" || child.name == "SlotMenu")
			{
				child.gameObject.SetActive(true);
				child.localPosition = new Vector3(9,0,0);
				// The OnComplete is attached to each of the two matched children's tweens, so
				// switchToSlotMachine_ runs once for each; running it again changes nothing.
				child.DOLocalMoveX (0f, 0.3f).SetEase (Ease.OutCubic).OnComplete(switchToSlotMachine_);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Runs after the slot slide and sets the final set of active children: background, slot menu
	/// and balance.
	/// </summary>
	void switchToSlotMachine_()
	{
		foreach (Transform child in GamblingMenu.transform)
		{
			if (child.name == "GamblingBackground" || child.name == "SlotMenu"|| child.name == "RouletteBalance")
			{
				child.gameObject.SetActive(true);
			}                                    
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Shows panel super1 in the stats overlay: first every child of StatsMain is turned off, then
	/// super1 goes to x = 0 and super2..super9 to x = -10.
	/// </summary>
	void switchToAbout()
	{
		removeRouletteLabels ();
		// Clearing all children before StatsMain is turned on makes sure no older panel stays
		// active.
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(false);
		}
		StatsMain.SetActive (true);
		// Panels are shown or hidden by x position (0 or -10), not by turning them on or off.
		super1.transform.localPosition = new Vector3 (0, 0, 0);
		super2.transform.localPosition = new Vector3 (-10, 0, 0);
		super3.transform.localPosition = new Vector3 (-10, 0, 0);
		super4.transform.localPosition = new Vector3 (-10, 0, 0);
		super5.transform.localPosition = new Vector3 (-10, 0, 0);
		super6.transform.localPosition = new Vector3 (-10, 0, 0);
		super7.transform.localPosition = new Vector3 (-10, 0, 0);
		super8.transform.localPosition = new Vector3 (-10,	 0, 0);
		super9.transform.localPosition = new Vector3 (-10, 0, 0);
		// Only the children named Background, TabsLine and Option come back on.
		foreach (Transform child in StatsMain.transform)
		{
			if (child.name == "Background"|| child.name=="TabsLine"||child.name=="Option")
			{
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Same steps as switchToAbout but shows super2 and also moves super10 and super11 off to -10.
	/// </summary>
	void switchToPatch()
	{
		removeRouletteLabels ();
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(false);
		}
		StatsMain.SetActive (true);
		super1.transform.localPosition = new Vector3 (-10, 0, 0);
		super2.transform.localPosition = new Vector3 (0, 0, 0);
		super3.transform.localPosition = new Vector3 (-10, 0, 0);
		super4.transform.localPosition = new Vector3 (-10, 0, 0);
		super5.transform.localPosition = new Vector3 (-10, 0, 0);
		super6.transform.localPosition = new Vector3 (-10, 0, 0);
		super7.transform.localPosition = new Vector3 (-10, 0, 0);
		super8.transform.localPosition = new Vector3 (-10, 0, 0);
		super9.transform.localPosition = new Vector3 (-10, 0, 0);
        super10.transform.localPosition = new Vector3(-10, 0, 0);
        super11.transform.localPosition = new Vector3(-10, 0, 0);
		foreach (Transform child in StatsMain.transform)
		{
			if (child.name == "Background"|| child.name=="TabsLine"||child.name=="Option")
			{
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Same steps, showing super3.
	/// </summary>
	void switchToTutorial()
	{
		removeRouletteLabels ();
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(false);
		}
		StatsMain.SetActive (true);
		super1.transform.localPosition = new Vector3 (-10, 0, 0);
		super2.transform.localPosition = new Vector3 (-10, 0, 0);
		super3.transform.localPosition = new Vector3 (0, 0, 0);
		super4.transform.localPosition = new Vector3 (-10, 0, 0);
		super5.transform.localPosition = new Vector3 (-10, 0, 0);
		super6.transform.localPosition = new Vector3 (-10, 0, 0);
		super7.transform.localPosition = new Vector3 (-10, 0, 0);
		super8.transform.localPosition = new Vector3 (-10, 0, 0);
		super9.transform.localPosition = new Vector3 (-10, 0, 0);
        super10.transform.localPosition = new Vector3(-10, 0, 0);
        super11.transform.localPosition = new Vector3(-10, 0, 0);
		foreach (Transform child in StatsMain.transform)
		{
			if (child.name == "Background"|| child.name=="TabsLine"||child.name=="Option")
			{
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Same steps, showing super4, and first clears OptionsScript.secretActive, which Sectest sets
	/// again.
	/// </summary>
	void switchToOptions()
	{
        // secretActive is cleared each time options opens; Sectest turns it back on.
        GetComponent<OptionsScript>().secretActive = false;
        removeRouletteLabels ();
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(false);
		}
		StatsMain.SetActive (true);
		super1.transform.localPosition = new Vector3 (-10, 0, 0);
		super2.transform.localPosition = new Vector3 (-10, 0, 0);
		super3.transform.localPosition = new Vector3 (-10, 0, 0);
		super4.transform.localPosition = new Vector3 (0, 0, 0);
		super5.transform.localPosition = new Vector3 (-10, 0, 0);
		super6.transform.localPosition = new Vector3 (-10, 0, 0);
		super7.transform.localPosition = new Vector3 (-10, 0, 0);
		super8.transform.localPosition = new Vector3 (-10, 0, 0);
		super9.transform.localPosition = new Vector3 (-10, 0, 0);
        super10.transform.localPosition = new Vector3(-10, 0, 0);
        super11.transform.localPosition = new Vector3(-10, 0, 0);
        foreach (Transform child in StatsMain.transform)
		{
			if (child.name == "Background"|| child.name=="TabsLine"||child.name=="Option")
			{
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Shows super1 like switchToAbout, but it turns on Background, TabsLine and Option without
	/// turning other children off, then slides the overlay to x = 0.17.
	/// </summary>
	void switchToStats()
	{
		super1.transform.localPosition = new Vector3 (0, 0, 0);
		super2.transform.localPosition = new Vector3 (-10, 0, 0);
		super3.transform.localPosition = new Vector3 (-10, 0, 0);
		super4.transform.localPosition = new Vector3 (-10, 0, 0);
		super5.transform.localPosition = new Vector3 (-10, 0, 0);
		super6.transform.localPosition = new Vector3 (-10, 0, 0);
		super7.transform.localPosition = new Vector3 (-10, 0, 0);
		super8.transform.localPosition = new Vector3 (-10, 0, 0);
		super9.transform.localPosition = new Vector3 (-10, 0, 0);
        super10.transform.localPosition = new Vector3(-10, 0, 0);
        super11.transform.localPosition = new Vector3(-10, 0, 0);
		foreach (Transform child in StatsMain.transform)
		{
			if (child.name == "Background"|| child.name=="TabsLine"||child.name=="Option")
			{
				child.gameObject.SetActive(true);
			}
		}
		// startingScene 1 puts the overlay at its end point so the 0.3 s tween below does not move
		// it; 0 makes it slide from -3.07.
		if (startingScene == 1)
			StatsMain.transform.localPosition = new Vector3 (0.17f, 0, 2f);
		else 
			StatsMain.transform.localPosition = new Vector3(-3.07f,0,2);
		// The overlay always ends at (0.17, 0, 2).
		StatsMain.transform.DOLocalMove(new Vector3(0.17f,0,2),0.3f).SetEase(Ease.OutCubic);
	}
    /// <summary>
    /// Hides and disables secretbutton, brings super10 and super11 onto the screen, sets
    /// OptionsScript.secretActive and stores 1 under the PlayerPrefs key "secret_1".
    /// </summary>
    public void Sectest()
    {
        secretbutton.GetComponent<BoxCollider2D>().enabled = false;
        secretbutton.GetComponent<SpriteRenderer>().enabled = false;
        super10.transform.localPosition = new Vector3(1.8f, 1.45f, 0f);
        super11.transform.localPosition = new Vector3(7f, 1.45f, 0f);
        GetComponent<OptionsScript>().secretActive = true;
        // PlayerPrefs keeps the flag across sessions.
        PlayerPrefs.SetInt("secret_1", 1);
    }
	/* ~Stats */


	void switchToSkinsTab()
	{
		// Every child of StatsMain is turned on first, and the lines after that turn the unneeded
		// ones back off.
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(true);
		}
		GamblingMenu.SetActive (false);
		ProfilePage.SetActive (false);
		FirstOption.SetActive (true);
		SecondOption.SetActive (true);
		SkinsTab.SetActive (true);

		RoundButton.SetActive (true);
		RoundButtonPointer.SetActive (true);

		StatsMain.transform.localPosition = new Vector3(0.27f,0,StatsMain.transform.localPosition.z);
		if (CasesTab.transform.localPosition.x == 0)
			CasesTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);
		if (GamblingTab.transform.localPosition.x == 0)
			GamblingTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);

		LabelSkins.transform.DOLocalMoveY (0, 0.2f).SetEase (Ease.OutCubic);
		LabelCases.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		LabelGambling.transform.DOLocalMoveY (-0.75f, 0.1f).SetEase (Ease.OutCubic);

		CasesTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);
		GamblingTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);

		clear (ShopSkinTiles);
		ShopFirst ();
		ShopSkinBalanceNumber.text = sScript.getFortuna () + "";
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().Play();

		RankupPopup.SetActive (false);
	}

	/// <summary>
	/// Opens the Cases tab of the stats overlay: the other tabs slide away, the Cases label moves
	/// up and setData_stats fills in the numbers.
	/// </summary>
	void switchToCasesTab()
	{
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(true);
		}
		GamblingMenu.SetActive (false);
		ProfilePage.SetActive (false);
		FirstOption.SetActive (true);
		SecondOption.SetActive (true);
		CasesTab.SetActive (true);

		RoundButton.SetActive (true);
		RoundButtonPointer.SetActive (true);
		// The pointer of the round button sits at (0.35, 2.5) on this tab.
		RoundButtonPointer.transform.localPosition = new Vector3(0.35f,2.5f,1f);

		StatsMain.transform.localPosition = new Vector3(0.27f,0,StatsMain.transform.localPosition.z);
		if (SkinsTab.transform.localPosition.x == 0)
			SkinsTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);
		if (GamblingTab.transform.localPosition.x == 0)
			GamblingTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);

		LabelCases.transform.DOLocalMoveY (0, 0.2f).SetEase (Ease.OutCubic);
		LabelSkins.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		LabelGambling.transform.DOLocalMoveY (-0.75f, 0.1f).SetEase (Ease.OutCubic);

		SkinsTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);
		GamblingTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);

		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().Play();
		// Totals are filled in when the tab opens; Update also refreshes them every frame while a
		// current skin exists.
		setData_stats ();
		RankupPopup.SetActive (false);


		CollectionPage.SetActive (false);
	}

	/// <summary>
	/// Opens the gambling tab: GamblingMenu is turned on while the two option buttons and the round
	/// button are hidden.
	/// </summary>
	void switchToGamblingTab()
	{
		foreach (Transform child in StatsMain.transform)
		{
			child.gameObject.SetActive(true);
		}
		GamblingMenu.SetActive (true);
		ProfilePage.SetActive (false);
		FirstOption.SetActive (false);
		SecondOption.SetActive (false);
		GamblingTab.SetActive (true);

		// The round button and its pointer are hidden on this tab only.
		RoundButton.SetActive (false);
		RoundButtonPointer.SetActive (false);

		StatsMain.transform.localPosition = new Vector3(0.27f,0,StatsMain.transform.localPosition.z);
		if (SkinsTab.transform.localPosition.x == 0)
			SkinsTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);
		if (CasesTab.transform.localPosition.x == 0)
			CasesTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);

		LabelGambling.transform.DOLocalMoveY (0, 0.2f).SetEase (Ease.OutCubic);
		LabelSkins.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		LabelCases.transform.DOLocalMoveY (-0.75f, 0.1f).SetEase (Ease.OutCubic);

		SkinsTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);
		CasesTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);
		RankupPopup.SetActive (false);
	}


    /// <summary>
    /// Hides the three tabs and the profile, shows the collection page and puts the pointer of the
    /// round button at (-0.31, 2.5).
    /// </summary>
    void switchToCollectionPage()
    {
        // Same pointer spot as the profile page and the base point FixedUpdate measures from.
        RoundButtonPointer.transform.localPosition = new Vector3(-0.31f,2.5f,1f);
        CollectionPage.SetActive(true);
        SkinsTab.SetActive(false);
        CasesTab.SetActive(false);
        GamblingTab.SetActive(false);
        LabelSkins.transform.DOLocalMoveY(-0.625f, 0.1f).SetEase(Ease.OutCubic);
        LabelCases.transform.DOLocalMoveY(-0.625f, 0.1f).SetEase(Ease.OutCubic);
        LabelGambling.transform.DOLocalMoveY(-0.625f, 0.1f).SetEase(Ease.OutCubic);
        SkinsTab.SetActive(false);
        ProfilePage.SetActive(false);
        RankupPopup.SetActive(false);
    }
    /// <summary>
    /// Degrees the round pointer turns on each FixedUpdate step while it is held or released.
    /// </summary>
    float speed = 0.5f;
    /// <summary>
    /// Shows the profile page, hides the tabs, options and round button, and leaves only the round
    /// pointer visible.
    /// </summary>
    void switchToProfilePage()
	{
		// Forces any pending Canvas layout to update before the pages are switched.
		Canvas.ForceUpdateCanvases ();
		// Random.Range with float arguments returns a value from 0 to 360.
		float VectorForRotation = UnityEngine.Random.Range(0,360f);
		GamblingMenu.SetActive (false);
		FirstOption.SetActive (false);
		SecondOption.SetActive (false);
		LabelSkins.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		LabelCases.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		LabelGambling.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		ProfilePage.SetActive (true);
		SkinsTab.SetActive (false);
		CasesTab.SetActive (false);
		GamblingTab.SetActive (false);

		RoundButton.SetActive (false);
		RoundButtonPointer.SetActive (true);

		RoundButtonPointer.transform.localPosition = new Vector3(-0.31f,2.5f,1f);
		// Dividing by 360 leaves a z angle between 0 and 1 degree.
		RoundButtonPointer.transform.eulerAngles = new Vector3(0, 0, VectorForRotation/360);

		RankupPopup.SetActive (false);
	}

	/// <summary>
	/// Closes the shop menu, skin and buy panels and brings the Skins tab and its label back into
	/// view.
	/// </summary>
	void ShopMenu_()
	{
		ShopMenu.SetActive (false);

		ShopSkin.SetActive (false);
		ShopBuy.SetActive (false);


		// The Skins tab slides to x = 0 and the Cases tab out to x = 9.
		SkinsTab.transform.DOLocalMoveX (0, 0.2f).SetEase (Ease.InCubic);
		CasesTab.transform.DOLocalMoveX (9, 0.2f).SetEase (Ease.InCubic);

		LabelSkins.transform.DOLocalMoveY (0, 0.2f).SetEase (Ease.OutCubic);
		LabelCases.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
		LabelGambling.transform.DOLocalMoveY (-0.75f, 0.1f).SetEase (Ease.OutCubic);

		CollectionPage.SetActive (false);
	}


	/// <summary>
	/// Pressing the round button sets rotateVector; FixedUpdate turns the pointer while it stays
	/// set.
	/// </summary>
	void RoundButtonAction()
	{
		rotateVector = true;
	}
	

	/// <summary>
	/// Releasing it clears rotateVector, and FixedUpdate turns the pointer back step by step.
	/// </summary>
	void RoundButtonActionUp()
	{
		rotateVector = false;
	}

	/// <summary>
	/// Number of steps taken so far, from 0 to 90; FixedUpdate adds one per step while held and
	/// takes one away while released.
	/// </summary>
	int rotateDegree = 0;


	/// <summary>
	/// Animates the round pointer in steps tied to the fixed timestep: while held it takes up to 90
	/// steps of speed (0.5°), 45° in all, and drifts up and left; released, it takes the same steps
	/// back.
	/// </summary>
	void FixedUpdate()
	{
		if (rotateVector) {
			// At step 0 the angle is zeroed, so each press starts from a straight pointer whatever
			// angle switchToProfilePage gave it.
			if (rotateDegree == 0)
				RoundButtonPointer.transform.eulerAngles = new Vector3 (0, 0, 0);
			// The 90-step cap stops the turn; steps taken after that do nothing until release.
			if (rotateDegree < 90) {
				// Offset grows by 0.0005 per step: at step 90 the pointer sits at x = -0.31 -
				// 0.045 = -0.355, y = 2.545.
				RoundButtonPointer.transform.localPosition = new Vector3(-0.31f - 0.0005f*rotateDegree,2.5f + 0.0005f*rotateDegree,1f);
                RoundButtonPointer.transform.Rotate (Vector3.forward * speed);
				rotateDegree ++;
                
			}
				
		}
		else {
			// Undoes one step at a time until rotateDegree is back at 0; the position uses the
			// count from before it is lowered.
			if (rotateDegree > 0) {
				RoundButtonPointer.transform.localPosition = new Vector3(-0.31f - 0.0005f*rotateDegree,2.5f + 0.0005f*rotateDegree,1f);
                RoundButtonPointer.transform.Rotate (-Vector3.forward * speed);
                rotateDegree --;
			}

		}
	}
	/* Buy Confirm */
	void BuyConfirm_()
	{
		// Goes from the buy panel back to the skin list.
		ShopBuy.SetActive (false);
		ShopSkin.SetActive (true);
	}

	/// <summary>
	/// Buys the Factory New entry ShopBuyedSkin in category chType when the balance and the level
	/// both reach its price and level and it is not owned yet; otherwise it does nothing.
	/// </summary>
	void BuyConfirm_yes()
	{
		// Both checks must pass: e.g. a balance of 120 against a price of 160 stops the purchase
		// even at a high enough level.
		if (sScript.getFortuna () >= jArray [chType][ShopBuyedSkin].price && sScript.getPlayerLevel() >= jArray [chType][ShopBuyedSkin].level) {
			// Owned items are skipped, so a second tap can never charge twice.
			if (!jArray [chType][ShopBuyedSkin].owned) {
				sScript.setFortuna (sScript.getFortuna () - jArray [chType][ShopBuyedSkin].price);
				// The price is taken off first and the skin then added to the inventory; owned is
				// set only after both, so the shop tile reflects the purchase.
				sScript.addSkinToInventory (jArray [chType][ShopBuyedSkin], false);

				jArray [chType][ShopBuyedSkin].owned = true;
				ShopSkinBalanceGem.GetComponent<BalanceGem> ().UpdateBalance ();
				ShopBuySkinBalanceNumber.text = sScript.getFortuna () + "";
				// Looks for entries whose id equals ShopBuyedSkin; each category is built with
				// index == id, so this finds the bought item itself.
				for (int i = 0; i < jArray [chType].Length;i++)
				{
					if (jArray[chType][i].id == ShopBuyedSkin)
					{
						// A shop page has 8 tiles, so index i picks tile i % 8; e.g. item 13
						// updates tile 5.
						ShopSkinTiles.transform.GetChild(i% 8).gameObject.transform.GetChild(0).GetComponent<ShopSkinHandler>().UpdateBuy();
					}
				}
				// Closes the confirm dialog and returns to the skin list.
				goBack ();
			}
		}
	}


	/// <summary>
	/// Asks the balance gem of the skin shop to redraw the balance.
	/// </summary>
	void BalanceUpdate()
	{
		ShopSkinBalanceGem.GetComponent<BalanceGem> ().UpdateBalance ();
	}
    
	/* ~Buy Confirm */
	void SelectGamblingTab()
	{
		// Same 1.2 scale-up of the tab as the header tabs, skipped when the pointer is over UI.
		if (!(EventSystem.current.IsPointerOverGameObject()))
			GamblingTab.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

		// A tap during a roulette spin only ends the spin; the tab changes on a later tap.
		if (rouletteSpinning) {
			next_wheel_stop ();
		} else {
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().Play();
			SkinsTab.transform.DOLocalMoveX (-9f, 0.2f).SetEase (Ease.InCubic);
			GamblingTab.transform.DOLocalMove (new Vector3 (0, 0.4f, 0), 0.2f).SetEase (Ease.OutCubic);
			StatsMain.transform.DOLocalMoveY (0, 0.2f).SetEase (Ease.OutCubic);
			FirstOption.SetActive (false);
			SecondOption.SetActive (false);
			LabelSkins.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
			LabelCases.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
			LabelGambling.transform.DOLocalMoveY (0, 0.1f).SetEase (Ease.OutCubic);
			switchToGamblingMenu ();
		}
	}

	/// <summary>
	/// Like switchToSkinsTab, but blocked during a roulette spin, it turns on the round button
	/// without its pointer and clears the roulette labels.
	/// </summary>
	void SelectSkinTab()
	{
		if (!(EventSystem.current.IsPointerOverGameObject()))
			SkinsTab.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

		// A tap during a roulette spin only ends the spin.
		if (rouletteSpinning) {
			next_wheel_stop ();
		} else {
			foreach (Transform child in StatsMain.transform)
			{
				child.gameObject.SetActive(true);
			}
			GamblingMenu.SetActive (false);
			ProfilePage.SetActive (false);
			FirstOption.SetActive (true);
			SecondOption.SetActive (true);
			SkinsTab.SetActive (true);

            // Only the round button is turned on here; its pointer keeps whatever state it had.
            RoundButton.SetActive(true);

            StatsMain.transform.localPosition = new Vector3(0.27f, 0, StatsMain.transform.localPosition.z);
			if (CasesTab.transform.localPosition.x == 0)
				CasesTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);
			if (GamblingTab.transform.localPosition.x == 0)
				GamblingTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);

			LabelSkins.transform.DOLocalMoveY (0, 0.2f).SetEase (Ease.OutCubic);
			LabelCases.transform.DOLocalMoveY (-0.625f, 0.1f).SetEase (Ease.OutCubic);
			LabelGambling.transform.DOLocalMoveY (-0.75f, 0.1f).SetEase (Ease.OutCubic);

			CasesTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);
			GamblingTab.transform.DOLocalMoveX (9f, 0.2f).SetEase (Ease.InCubic);

			clear (ShopSkinTiles);
			ShopFirst ();
			ShopSkinBalanceNumber.text = sScript.getFortuna () + "";
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().Play();

            RankupPopup.SetActive(false);
            removeRouletteLabels ();

		}
	}

	/// <summary>
	/// Places Page2 and changes the background before the spin check, so this runs even when the
	/// tap only ends a roulette spin.
	/// </summary>
	void SelectCaseTab()
	{
		if (!(EventSystem.current.IsPointerOverGameObject()))
			CasesTab.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

		// Same Page2 placement rule as the header page switches.
		if (Page2.transform.localPosition.x < 0) {
			if (Page2.transform.localPosition.x < -300)
				Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
			else
				Page2.transform.localPosition = new Vector3(InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage + 200, 0, 1);
			// A negative Page2 loads "background2", a positive one "background4"; at 0 the
			// background is left unchanged.
			background.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("background2");

		}
		else if (Page2.transform.localPosition.x > 0) {
			if (Page2.transform.localPosition.x > 300)
				Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage, 0, 1);
			else
				Page2.transform.localPosition = new Vector3(-InventoryTiles.GetComponent<inventoryTiles>().tileswitchpage - 200, 0, 1);
			background.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("background4");
		}



		// The cases tab opens only when no roulette spin is running.
		if (rouletteSpinning) {
			next_wheel_stop ();
		} else {
			switchToCasesTab ();
		}
	}
	/* ~Stats */
	/* Update */
	void Update ()
	{
		// Input is handled first, before the stats and names are refreshed.
		inputz ();

		// setData_stats runs every frame for as long as getSkinById returns a skin whose id is not
		// -1.
		if (itemz.getSkinById (sScript.getCurrentSkinId ()).id!=-1)
			setData_stats();
		// Names redraw only when fMinValue has risen past its last seen value; the old value is
		// then moved up so it runs once per rise.
		if (namesScript.fMinValue > namesScript.fOldMinValue)
		{
			namesScript.fOldMinValue = namesScript.fMinValue;
			setData_stats_names();

		}

		// While Page2 is off zero the pointer's x follows CasesText each frame, keeping its own y
		// and z.
		if (Page2.transform.localPosition.x != 0)
		{
			HeaderPointer.transform.localPosition = new Vector3(CasesText.transform.localPosition.x, HeaderPointer.transform.localPosition.y, HeaderPointer.transform.localPosition.z);
		}
	}
	/* ~Update */
	/* Stats overlay */
	public bool rotateVector;
	/// <summary>
	/// super1..super11 are stats overlay panels, shown at x = 0 and hidden at x = -10 by the switch
	/// methods.
	/// </summary>
	public GameObject RoundButton, FirstOption, SecondOption, RoundButtonPointer, secretbutton,
		RankupPopup, OptionsMain, PatchNotesMain, TutorialMain,
		super1, super2, super3, super4, super5, super6, super7, super8, super9, super10, super11;
	/* ~Stats overlay */

	/* Avatars */
	// Avatar ids run 1..86; the coinflip bots draw theirs from the same range.
	const int AvatarCount = 86;

	/// <summary>
	/// Fills the avatar tiles with 15 ids per page, highlights the avatar in use and saves.
	/// </summary>
	void RefreshAvatars()
	{
		// Clamps the page to 0..(86 - 1) / 15 = 5, so an out-of-range page shows the first or last
		// page.
		Avatarpage = Mathf.Clamp(Avatarpage, 0, (AvatarCount - 1) / 15);
		// Page p starts at id p * 15 + 1; page 5 covers 76..90, and tiles past 86 are hidden.
		int id = Avatarpage * 15 + 1;
		foreach (Transform tile in AvatarTiles.transform)
		{
			// Tiles past AvatarCount are turned off rather than left showing an older avatar.
			if (id <= AvatarCount)
			{
				tile.name = id.ToString();
				tile.GetComponent<SpriteRenderer>().sprite = dictSprites["avatar" + id];
				// Only the child named itemHighlight is touched; it is on just for the tile of
				// p_currentAvatar.
				foreach (Transform child in tile)
					if (child.name == "itemHighlight")
						child.gameObject.SetActive(id == sScript.p_currentAvatar);
				tile.gameObject.SetActive(true);
			}
			else
				tile.gameObject.SetActive(false);
			id++;
		}
		// Saved at the end so a clamped Avatarpage is stored.
		sScript.Save();
	}
	/* ~Avatars */

	/* Stats */
	void setData_stats()
	{
		// s_totalTime is treated as minutes: days = time / 1440, hours = remainder / 60, minutes =
		// time % 60; e.g. 1500 shows "1d 1h 0m".
		int time = sScript.s_totalTime;
		// Integer division drops partial units, so 59 minutes shows "0d 0h 59m".
		t_CasesText[0].text = time / 1440 + "d " + time % 1440 / 60 + "h " + time % 60 + "m";
		t_CasesText[1].text = sScript.s_totalCase.ToString();
		t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
		t_CasesText[3].text = sScript.s_totalSpecial.ToString();
		// Per-item open counts fill t_CasesText from index 4 on, so the text array needs 4 +
		// s_totalOpened.Length slots.
		for (int i = 0; i < sScript.s_totalOpened.Length; i++)
			t_CasesText[i + 4].text = sScript.s_totalOpened[i].ToString();
	}

	/// <summary>
	/// Redraws the nickname on the profile label and in the change-nickname button text.
	/// </summary>
	void setData_stats_names()
	{
		PlayerName.text = sScript.p_nickname;
		ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
	}
	/* ~Stats */

	/* Roulette */
	void removeRouletteLabels()
	{
		// Resets the result state and hides the result and its fade; tab and menu switches call
		// this before they change panels.
		rouletteResultState = 0;
		RouletteResult.SetActive(false);
		RouletteResultFade.gameObject.SetActive(false);
	}

	/// <summary>
	/// Tab handlers call this to end a running roulette spin at once.
	/// </summary>
	void next_wheel_stop()
	{
		// Completing the wheel tween fires its OnComplete, RouletteFinish.
		RouletteWheel.transform.DOComplete();
	}
	/* ~Roulette */
	/* Contract */
	void activateContract(bool on)
	{
		// ContractActive also decides, in refreshConInventory, whether the empty-list notice may
		// show.
		ContractActive = on;
		// The tier menu and the contract's source list take turns; leaving hides the list, which the callers empty.
		ContractMenu.SetActive(!on);
		ContractTiles.SetActive(on);
		if (on)
		{
			// The items stay the save's own entries, so the signing can find them by uniqueid.
			conSorted = sScript.gameSave.Where(o => o.quality == contractQuality && o.stattrak == contractStatTrak && !bannedWeapons.Contains(o.id)).ToList();
			// Each new contract list starts on its first page.
			ccurrentPage = 0;
			refreshConInventory();
			refreshContract();
		}
	}

	/// <summary>
	/// Sorts conSorted, clamps ccurrentPage and draws the visible page onto ContractTiles, showing
	/// the page arrows and the empty-list notice as needed.
	/// </summary>
	void refreshConInventory()
	{
		// Sorted as the inventory, so items tapped back out of the contract return to their place.
		conSorted = conSorted.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
		// A page holds as many items as ContractTiles has child tiles.
		int perPage = ContractTiles.transform.childCount;
		// e.g. 20 items on 8 tiles gives lastPage = 19 / 8 = 2; an empty list gives -1 / 8 = 0,
		// since C# integer division truncates toward zero.
		int lastPage = (conSorted.Count - 1) / perPage;
		// Math.Max keeps the page at 0 or above even when lastPage comes out negative, which
		// happens with one tile and no items.
		ccurrentPage = Math.Max(0, Math.Min(ccurrentPage, lastPage));
		ContractFadeLeft.SetActive(ccurrentPage > 0);
		ContractFadeRight.SetActive(ccurrentPage < lastPage);
		// The empty-list notice shows only while the contract is active and no item qualifies.
		ConInvInfoText.SetActive(ContractActive && conSorted.Count == 0);
		// The start index is the page times the page size, so tile names are indexes into
		// conSorted.
		drawConTiles(ContractTiles, conSorted, ccurrentPage * perPage);
	}

	/// <summary>
	/// Redraws the selected contract items from the first one onto ContractInventory.
	/// </summary>
	void refreshContract()
	{
		drawConTiles(ContractInventory, contractSelectedItems, 0);
	}

	/// <summary>
	/// Shows items[i..] on the tiles; each tile is named with its index in items.
	/// </summary>
	public void drawConTiles(GameObject tiles, List<saveInfo> items, int i)
	{
		// Each tile shows the next item in order, so tile k shows items[start + k].
		foreach (Transform tile in tiles.transform)
		{
			// Tiles past the end of the list are only turned off; their name and icon keep the
			// last values.
			if (i < items.Count)
			{
				tile.name = i.ToString();
				setSkinIcon(tile.gameObject, items[i].id, items[i].worn, items[i].stattrak);
			}
			// Visibility is set after the icon so a newly filled tile is not shown while it still
			// has its old icon.
			tile.gameObject.SetActive(i < items.Count);
			i++;
		}
	}

	/// <summary>
	/// setItemIcon for one skin: with the StatTrak™ prefix, its wear and the price of that wear.
	/// </summary>
	public void setSkinIcon(GameObject obj, int id, int worn, bool stattrak)
	{
		// worn picks the label: 0 is Factory New, 4 is Battle-Scarred.
		string[] wear = { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" };
		// Same price slot as the table note: e.g. non-StatTrak Minimal Wear (worn 1) reads slot 3.
		double price = pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn];
		// setItemIcon runs first so the name text is fresh; the StatTrak prefix is then put in
		// front of that text.
		setItemIcon(obj, id);
		foreach (Transform child in obj.transform)
		{
			// The name and its shadow get the prefix only for StatTrak items; price text is empty
			// when the price is 0 or less.
			if ((child.name == "itemName" || child.name == "itemNameShadow") && stattrak)
				child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
			else if (child.name == "itemQuality")
				child.GetComponent<TextMesh>().text = wear[worn];
			else if (child.name == "itemPrice" || child.name == "itemPriceShadow")
				child.GetComponent<TextMesh>().text = price > 0 ? "$" + price.ToString("F") : string.Empty;
		}
	}
	/* ~Contract */

	/* Shop */
	void RefreshShopBuy(int id)
	{
		// Fills the buy panel for weapon id: picture, rarity stripe, name, balances and the ten
		// wear buttons with their owned checkmarks.
		currentShopBuySkin = id;
		Weapon w = itemz.WeaponsDatabase[id];
		ShopBuyPicPic.sprite = dictSprites[w.sprite];
		ShopBuyPicStripe.color = RarityColors[w.quality];
		ShopBuyPicName.text = w.name;
		// "N0" shows the balance with group separators and no decimals.
		ShopBuyBalanceNumber.text = sScript.p_currentGem.ToString("N0");
		ShopBuySkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
		// Ten buttons: k 0..4 for the plain wears and k 5..9 for StatTrak.
		for (int k = 0; k < 10; k++)
		{
			// Button k asks for price slot 4..0 (k 0..4) or StatTrak slot 9..5 (k 5..9), as the quality0..9 taps do.
			int slot = k < 5 ? 4 - k : 14 - k;
			// A wear button appears only when that slot has a positive price and the id is not in
			// ShopBannedWeapons.
			ShopBuyQualityList[k].SetActive(pricez.PricesDatabase[id].p_price[slot] > 0 && !ShopBannedWeapons.Contains(id));
			// Collection flags use 15 slots per item at id * 15 + slot; e.g. id 3, slot 7 reads
			// index 52.
			ShopBuyQualityCheckmark[k].SetActive(sScript.p_collectionItemsz[id * 15 + slot]);
		}
	}
	/* ~Shop */

	/* Old shop */
	// One category of every item (index == id), sold Factory New for gems.
	ShopItem[][] jArray;
	/// <summary>
	/// chType picks the category row of jArray; ShopBuyedSkin is the index (and id) of the item
	/// being bought.
	/// </summary>
	int chType, ShopBuyedSkin;

	/// <summary>
	/// Builds the shop item table the first time it is needed, then fills up to 8 shop tiles from
	/// category chType.
	/// </summary>
	void ShopFirst()
	{
		// Built once only: price = max(50, Factory New price × 16, truncated), e.g. 2.5 gives 40,
		// raised to 50, and 10.0 gives 160; owned comes from collection slot 4.
		if (jArray == null)
			jArray = new ShopItem[][] { itemz.WeaponsDatabase.Select(w => new ShopItem { id = w.id, price = Math.Max(50, (int)(pricez.PricesDatabase[w.id].p_price[4] * 16)), owned = sScript.p_collectionItemsz[w.id * 15 + 4] }).ToArray() };
		// Stops at 8, at the end of the category or at the last tile, whichever comes first.
		for (int i = 0; i < 8 && i < jArray[chType].Length && i < ShopSkinTiles.transform.childCount; i++)
		{
			Transform tile = ShopSkinTiles.transform.GetChild(i);
			tile.gameObject.SetActive(true);
			setItemIcon(tile.gameObject, jArray[chType][i].id);
			ShopSkinHandler handler = tile.GetChild(0).GetComponent<ShopSkinHandler>();
			// skin is set before UpdateBuy so the handler redraws the right item.
			handler.skin = jArray[chType][i];
			handler.UpdateBuy();
		}
	}

	/// <summary>
	/// Turns every child of parent off without destroying it.
	/// </summary>
	void clear(GameObject parent)
	{
		foreach (Transform child in parent.transform)
			child.gameObject.SetActive(false);
	}

	/// <summary>
	/// Closes the confirm dialog and goes back from the buy panel to the skin list.
	/// </summary>
	void goBack()
	{
		BuyConfirm.SetActive(false);
		BuyConfirm_();
	}
	/* ~Old shop */
	/* Header lock */
	// A running game locks the four header tabs, a case spin the casino tab only; each keeps its own lock.
	bool menuLocked, jackpotLocked;

	/// <summary>
	/// Sets or clears the lock on every header tab, then redraws the header.
	/// </summary>
	void DisableMenu(bool disable)
	{
		menuLocked = disable;
		LockHeader();
	}

	/// <summary>
	/// Sets or clears only the jackpot lock, then redraws the header.
	/// </summary>
	void DisableJackpot(bool disable)
	{
		jackpotLocked = disable;
		LockHeader();
	}

	/// <summary>
	/// Works out the header's state again from both flags, so the order of lock and unlock calls
	/// does not matter.
	/// </summary>
	void LockHeader()
	{
		// c_buttongray is the color of a locked tab; an open tab is opaque white.
		Color on = new Color32(255, 255, 255, 255), off = c_buttongray;
		// The chained assignment gives all three colliders the same value.
		CasesTextCollider.enabled = InventoryTextCollider.enabled = ContractsTextCollider.enabled = !menuLocked;
		CasesTextMesh.color = InventoryTextMesh.color = ContractsTextMesh.color = menuLocked ? off : on;
		// Jackpot is open only when neither lock is set; e.g. menuLocked false and jackpotLocked
		// true leave the other three tabs open and jackpot gray.
		JackpotTextCollider.enabled = !menuLocked && !jackpotLocked;
		JackpotTextMesh.color = menuLocked || jackpotLocked ? off : on;
	}
	/* ~Header lock */

	/* XP */
	/// <summary>
	/// Adds XP; each LevelXPNeeded[rank] XP raises the rank by one (the XP starts again from 0).
	/// On a rank-up the popup shows the new rank. The caller saves.
	/// </summary>
	void AddXP(int amount)
	{
		// last is the top rank index; before is kept to detect a rank-up.
		int last = LevelName.Length - 1, before = sScript.p_level;
		sScript.p_xp += amount;
		// Loops so one large award can pass several ranks: with need[0] = 100 and need[1] = 200,
		// 50 XP plus 300 goes to level 1 with 250, then to level 2 with 50.
		while (sScript.p_level < last && sScript.p_xp >= LevelXPNeeded[sScript.p_level])
			sScript.p_xp -= LevelXPNeeded[sScript.p_level++];
		// At the top rank the surplus is capped at that rank's requirement, so the XP bar stops at
		// full.
		if (sScript.p_level == last)
			sScript.p_xp = System.Math.Min(sScript.p_xp, LevelXPNeeded[last]);
		// The popup shows only when at least one rank was gained, and it shows the final rank.
		if (sScript.p_level > before)
		{
			RankupText.text = LevelName[sScript.p_level];
			RankupIcon.sprite = dictSprites["rank" + sScript.p_level];
			RankupPopup.transform.localPosition = new Vector3(0, RankupPopup.transform.localPosition.y, RankupPopup.transform.localPosition.z);
			RankupPopup.SetActive(true);
			// Turning the particle object off and on again runs even when it is already active
			// from an earlier rank-up.
			RankupParticle.gameObject.SetActive(false);
			RankupParticle.gameObject.SetActive(true);
			// RankUpConfirm closes it.
			swipeScript.RankUpPageActive = true;
		}
		// The profile is redrawn whether or not the rank changed, so the XP text and bar always
		// show the new total.
		RefreshProfile();
	}

	/// <summary>
	/// Draws name, avatar, rank name, rank icon, XP text and the XP bar from the save.
	/// </summary>
	void RefreshProfile()
	{
		// The level comes from getPlayerLevel, the same call the shop uses for its level check.
		int level = sScript.getPlayerLevel();
		PlayerName.text = sScript.p_nickname;
		PlayerAvatar.sprite = dictSprites["avatar" + sScript.p_currentAvatar];
		RankText.text = LevelName[level];
		RankIcon.sprite = dictSprites["rank" + level];
		XPText.text = sScript.p_xp + " / " + LevelXPNeeded[level] + " XP";
		Vector3 s = XPBar.transform.localScale;
		// The float cast keeps the ratio fractional; e.g. 50 of 200 XP gives an x scale of 0.25
		// instead of 0.
		XPBar.transform.localScale = new Vector3((float)sScript.p_xp / LevelXPNeeded[level], s.y, s.z);
	}
	/* ~XP */

	void PlayBragSound()
	{
		// Nothing plays when the list is empty; otherwise Random.Range with int arguments excludes
		// the upper bound, so any entry can be picked.
		if (bragsounds.Count > 0)
			bragsounds[Random.Range(0, bragsounds.Count)].GetComponent<AudioSource>().Play();
	}
}
