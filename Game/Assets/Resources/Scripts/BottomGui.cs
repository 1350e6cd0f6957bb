/*
 * Runs the slot game's top and bottom NGUI bar: credits, level, lines, bet, the win or total-bet
 * readout, the spin and boost buttons, and the reel-area spin canvas. Create instantiates the
 * prefab, stores the static singleton and the message receiver, and calls SetStartValue, which
 * reskins and lays out the bar per game id and picks the starting lines and bet from the level's
 * bet table. Every lines or bet change goes through SetLinesBetValues, which tells the receiver by
 * SendMessage and refreshes the labels. SetHudState is a small state machine over SpinState that
 * switches button colliders and keeps autospin alive across free spins and mini-games. Update
 * drives the long-press autospin, the credit count-up, spin button blinking and the boost timers
 * in the static mPWState list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Melnomex.API;
using Melnomex.Client.App;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.Events;
using Melnomex.Client.Core.GUI;
using Melnomex.Client.Core.Link;
using Melnomex.Client.Core.Menu;
using Melnomex.Client.Core.RTP;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Client.Core.RTP.ServiceHandlers;
using Melnomex.Client.Core.Store;
using UnityEngine;

// 0 is Normal
// 1 is InSpin
// 2 is MiniGame
// 3 is FreeSpinFirst
// 4 is FreeSpin
// 5 is AutoSpin

public class BottomGui : MonoBehaviour
{
	/// <summary>
	/// Seconds the spin button must be held before Update starts autospin. OnPress seeds mTime with
	/// 0.1, so about 0.9 s of held time passes before AutoSpinPlay runs.
	/// </summary>
	private const float mAutoSpinTimeLenght = 1f;
	/// <summary>
	/// Set by Create and cleared in OnDestroy. The static helpers use it without a null check,
	/// except GetSpinButtonWorldPos.
	/// </summary>
	public static BottomGui mInstance;
	
	//scene object
	public GameObject AnchorTop;
	public UIPanel panelTopNew;

	public UILabel labCredits;
	public UISprite sprCredit;
	public UILabel labLevel;
	public UIButton btnBack;
	public UIButton btnBuyChips;
	public UIButton btnMenu;
	public UIButton btnInfo;
	
	public GameObject AnchorBottom;
	public UISprite sprBgInactive;
	public UISprite sprBackgroundBottom;
	
	public UIButton btnBoosts;
	public UIButton btnLines;
	public UIButton btnLinesLeft;
	public UIButton btnLinesRight;
	public UILabel labLines;
	public UILabel labLinesTitle;
	public UIButton btnBet;
	public UIButton btnBetLeft;
	public UIButton btnBetRight;
	public UILabel labBet;
	public UILabel labBetTitle;
	public UISprite sprWin;
	public UILabel labWin;
	public UILabel labWinTitle;
	public UIButton btnMaxBet;
	public UIButton btnSpin;
	public UIButton btnSpinCanvas;
	
	public UISprite sprAutoSpin;
	public UISprite sprFreeSpin;
	public UISprite sprSpinButtonBackground;
	public UISprite sprTutSpinGlow;
	public UISprite sprTutBoostGlow;
	public UILabel labFreeSpinCount;
	public UILabel labFreeSpinFreeText;
	public UIButton btnWholeScreen;
	public UISprite sprBoostSpot;
	public UISprite sprHolForAutospin;
	public UISprite sprTutBg;
	
	public UIAtlas myAtlas;
	private GameObject myUIFontBottom;
	/// <summary>
	/// Default colors, replaced per game in StartReskinGui. Color1 tints the win and total-bet
	/// labels; Color2 tints the lines and bet labels.
	/// </summary>
	private Color myBottomFontColor1 = new Color( 205.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f);
	private Color myBottomFontColor2 = new Color( 0.0f / 255.0f, 75.0f / 255.0f, 0.0f / 255.0f);
	public Color mBottomWinAllFreeColor = new Color( 1.0f, 0.0f, 0.0f);

    /// <summary>
    /// Countdown for one active boost. UpdatePowerUp lowers mTimer, and mProgress is the elapsed
    /// fraction of mBaseTime. mProgress stays -1 until the first update, and GetPowerupProgress
    /// reads that as 0.
    /// </summary>
    class HUDPWState 
    {
        public HUDPWState()
        {
            // The warning flag starts set and is cleared once, the first time progress passes 0.9.
            mNeedWarning = true;
        }

        public bool mNeedWarning;
        public string mPW;
        public float mProgress;
        public int mBaseTime;
        public float mTimer;
    };
    /// <summary>
    /// Static, so boost state is kept across HUD instances until OnDestroy clears it. OnPWSelected
    /// refuses a second boost whose type is already in the list.
    /// </summary>
    static List<HUDPWState> mPWState = new List<HUDPWState>();
	
    //diverse
	public delegate void OnClickCanvas(int aI, int aJ);
	/// <summary>
	/// Raised by OnClickSpinCanvas with the reel column and row under the pointer, before the click
	/// also acts as a spin.
	/// </summary>
	public event OnClickCanvas mOnClickCanvas;
	
	//internals
	public Camera guiCamera;
	/// <summary>
	/// The root panel passed to Create. Every WorldToNGUI conversion in this class maps into its
	/// space.
	/// </summary>
	private static GameObject mBottomGUIRoot;
	/// <summary>
	/// Target of the OnSpinButtonPressed, OnSpinButtonAutoSpin and OnPlineCountChange messages.
	/// DontRequireReceiver ignores a missing handler, but the field itself must be set by Create
	/// before any of these messages are sent.
	/// </summary>
	private GameObject mReceiver;

	/// <summary>
	/// Hold timer for the spin button. Update only advances it while it is above 0 and the button
	/// is held.
	/// </summary>
	private float mTime;
	
	//autospin
	private bool mIsSpintButtonPressed;
	/// <summary>
	/// True while autospin runs. Each change is echoed to mReceiver as OnSpinButtonAutoSpin.
	/// </summary>
	private bool mIsAutoSpin;

	//free spins
	private Color mFreeSpinBlinkColor;
	/// <summary>
	/// Last count given to SetFreeSpinCount. A higher new count during FreeSpin means extra free
	/// spins were won.
	/// </summary>
	private int mPrevFreeSpinCount;
	/// <summary>
	/// Set when a mini-game starts during free spins, so the next Normal request resumes as
	/// FreeSpinFirst instead.
	/// </summary>
	private bool mIsFreeSpinBeforeMiniGame;

	/// <summary>
	/// Autospin snapshot taken on entering free spins. AfterFreeSpinCheckAutoSpin restarts autospin
	/// from it and then clears it.
	/// </summary>
	public bool mIsAutoSpinBeforeFreeSpin;
	/// <summary>
	/// Copied from mIsAutoSpin when SetHudState enters MiniGame, and consumed by
	/// AfterMiniGameCheckAutoSpin.
	/// </summary>
	public bool mIsAutoSpinBeforeMiniGame;
	/// <summary>
	/// Set by AutoSpinStop's second argument, together with the progressive-jackpot flag.
	/// </summary>
	private bool mIsAutoSpinBeforeBigWin;
	public bool mIsAutoSpinBeforeProgressiveJackpot;

	/// <summary>
	/// Target credit balance. While a count-up runs, labCredits shows a smaller value that catches
	/// up in Update.
	/// </summary>
	public long mCreditValue;
	private int mLinesValue;
	private int mBetValue;
	/// <summary>
	/// Last win shown. TriggerCoinAnimation and WinSpinCanvas read it.
	/// </summary>
	public int mWinValue;

	// Min Max
	private int mMinBetValue;
	/// <summary>
	/// First index in the level's bet table whose bet is at least mMinBetValue. The left and right
	/// bet arrows wrap at this index instead of at 0.
	/// </summary>
	private int mMinBetIndex;

	// Progressiv Jackpot
	private float mProgressivJackpotValue;
	
	/// <summary>
	/// Progressive jackpot timing values. SetStartValue resets them to interval 100 and duration 5.
	/// </summary>
	private float mProgJackTimeCount;
	private float mProgJackTimeInterval;
	private float mProgJackTimeDuration;
	private bool mIsProgJack;
	private bool mIsProgJackGrowing;
	private float mProgJackEndValue;

	/// <summary>
	/// Number of paylines the player may choose at the current level, never above the length of the
	/// pay line table.
	/// </summary>
	private int maxLinesValue;
	/// <summary>
	/// Last index of the level's bet table. It is recomputed on init and on level change.
	/// </summary>
	private int mMaxBetIndex;
	/// <summary>
	/// Index into the level's bet table. SetLinesBetValues reads mBetValue from it and clamps it to
	/// the table's last index.
	/// </summary>
	private int mActBetIndex;

	/// <summary>
	/// Number of coins TriggerCoinAnimation spawns. SetCoinsWin keeps it within 5 to 25.
	/// </summary>
	private int coinsNumber = 5;
	
	private Vector3 mCameraOriginPosition;
	
	// Coins... for Count-Up-Animation
	private bool mIsCreditGrowing;
	/// <summary>
	/// Count-up state: the shown value starts here and grows by mCreditPlusValue every 0.1 s until
	/// it reaches mCreditValue.
	/// </summary>
	private long mCreditStartValue;
	private int mCreditPlusValue;
	private float mCreditTime;
	
	public int mAllFreeSpinCoin;
	
	// damit bei setze Coin als erstes auf GUI kein Timer läuft, als aufzeugt das setzen noch nicht zurückgekommen ist
	private int beforeFirstSpinForAutoSpin = 0;
	
	// climb
	private int mWindowWidth;
	/// <summary>
	/// Screen extents in NGUI units of the root panel, set in SetStartValue. GetWindowWidth and
	/// GetWindowHeight return them.
	/// </summary>
	private int mWindowHeight;
	
	private GameObject mGoInGameGui;

	/// <summary>
	/// Blink phase of the spin button: 0 off, 1 fading white to the blink color, 2 fading back to
	/// white, 10 a last half-second in white before going to 0.
	/// </summary>
	private int mIsFreeSpinButtonBlink;
	/// <summary>
	/// Lerp parameter for the blink. It advances at 2 per second, so each phase lasts about half a
	/// second.
	/// </summary>
	private float mFreeSpinCnt;
	
	/// <summary>
	/// While set, the arrow click handlers return at once, so the click that ends a long press does
	/// not step the value again. LongTouchEnd clears it.
	/// </summary>
	public bool mIsBetLinesLongTouch = false;
	public bool mIsNeedBoostTutorial;
	/// <summary>
	/// True for skins that show WIN and TOTAL BET as a sprite. For those the title labels stay
	/// empty.
	/// </summary>
	private bool mIsButtonWinAndTotalbetWithImage;

	/// <summary>
	/// True while labWin shows the total bet. WinLabelIncrease checks it at each step and stops
	/// writing win numbers once a bet change has reset the label.
	/// </summary>
	private bool mIsTotalBetAndNotWin;
	
	// Spin Canvas... SpinButton Spec
	private int mCanvasWidth;
	/// <summary>
	/// Reel canvas size in NGUI units, from SetSpinCanvasPosition. OnClickSpinCanvas uses it to map
	/// clicks to cells.
	/// </summary>
	private int mCanvasHeight;
	/// <summary>
	/// Center of the reel canvas. The btnSpinCanvas collider sits here, and the win popup in
	/// WinSpinCanvas appears here.
	/// </summary>
	private Vector3 mSpinCanvasPos;
	/// <summary>
	/// Target that flying coins head to, next to the credit sprite. It is computed in
	/// CountCoinUiEndPosition.
	/// </summary>
	private Vector3 mCoinUiEndPosition;
	
	// PowerUps
	private int mWinByPowerup;

	/// <summary>
	/// Blocks the boosts button while a boosts panel is animating. OnPWPanelAtHome and
	/// OnPWPanelAtTarget set it back.
	/// </summary>
	public bool mIsBoostTouchPossible = true;
	public TF_PWPanel mBoostsPanel;
	public GameObject mBoostsRoot;
	public GameObject mGoBoostFlyingLittle;
	/// <summary>
	/// While true, boost timers in mPWState do not count down. Boosts start paused until
	/// StartBoostFirst or ResumePowerup.
	/// </summary>
	public bool mIsPowerUpPause;
	/// <summary>
	/// Set by OnPWSelected, so StartBoostFirst notifies DGame once for that boost.
	/// </summary>
	private bool mFirstPowerUp = false;
	private string mBoostId;
	
	/// <summary>
	/// Values 0 to 5 match the list at the top. SetHudBgInactiveFolseWhenNormal compares the state
	/// with 0, which is Normal.
	/// </summary>
	public enum SpinState
	{
        Normal = 0,
        InSpin,
        MiniGame,
        FreeSpinFirst,
        FreeSpin,
        AutoSpin
	}
	/// <summary>
	/// Current HUD state. SetHudState changes it; AutoSpinStop and SetFreeSpinCount also set it
	/// directly before calling SetHudState, which steers that method's override rules.
	/// </summary>
	public SpinState mSpinState;

	public GameObject mGoPayTableGui;
	/// <summary>
	/// Set by the SHOW_SYMBOLS event handler and consumed on the next Update, which toggles the pay
	/// table.
	/// </summary>
	private bool mRequestSymbolScreen;
	/// <summary>
	/// While set, the next boosts click creates the panel with glow and leaves the boosts button
	/// clickable, then clears itself.
	/// </summary>
	public bool mTutNeedGlow;
	
	private Texture2D tex2dCoin;
	private Texture2D tex2dXp;

	/// <summary>
	/// Circle state for the coin boost: 0 hidden, 1 texture still to set up, 2 running.
	/// UpdatePowerUp moves it from 1 to 2.
	/// </summary>
	public int mPowerUpSpinCoin;
	public int mPowerUpSpinXp;

	private GameObject mGoPowerUpSpinCircleCoin;
	private GameObject mGoPowerUpSpinCircleXp;

	public bool mIsNeedBoostProgress;

	/// <summary>
	/// Time accumulator for DoPEffect's star spawns.
	/// </summary>
	private float mPECnt;
	
	/// <summary>
	/// Percent bonus of the active coin boost, e.g. 20 adds 20 percent. StartPowerup sets it and
	/// StopPowerup sets it back to 0.
	/// </summary>
	public static int mActiveBoostMultiplier;
	

	/// <summary>
	/// Undoes the listener added in SetStartValue and clears the static boost list and singleton,
	/// so the next Create starts without old boosts.
	/// </summary>
	private void OnDestroy()
	{
		OWEventManager.Instance.RemoveListener(OWEvent.SHOW_SYMBOLS, mInstance.ShowSymbolsScreen);

    	mPWState.Clear();
	    mInstance = null;
	}

	/// <summary>
	/// New child of aParent at local origin with unit scale on the GameUI layer.
	/// </summary>
	private GameObject CreateGo(GameObject aParent, string aName)
	{
		GameObject go = new GameObject
		{
			transform =
			{
				parent = aParent.transform,
				localPosition = new Vector3(0.0f, 0.0f, 0.0f),
				localScale = new Vector3(1.0f, 1.0f, 1.0f)
			},
			name = aName,
			layer = Layer.GameUI
		};

		return go;
	}
	
	// for Climb view
	private void debugLinesToCanvas()
	{
		// Draws vertical guide lines that split the reel area into five columns, using the scene
		// markers TopLeft and BottomRight.
		myAtlas = DGame.GetUIAtlas( "Atlas/" + "bottomGuiAtlas" );
		GameObject myBottomRight = GameObject.Find("BottomRight");
		GameObject myTopLeft = GameObject.Find("TopLeft");
		
		Vector3 posTopLeft = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), myTopLeft.transform.position, mBottomGUIRoot);
		Vector3 posBottomRight = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), myBottomRight.transform.position, mBottomGUIRoot);

		mCanvasWidth = Mathf.Abs((int)posBottomRight.x-(int)posTopLeft.x);
		mCanvasHeight = Mathf.Abs((int)posBottomRight.y-(int)posTopLeft.y);
		
		// Column width in NGUI units. For a 1000-wide canvas the four lines sit 200, 400, 600 and
		// 800 from the left edge, each as tall as the canvas and centered on it vertically.
		int resWidth = mCanvasWidth / 5;
		
		for (int i = 0; i < 4; i++)
		{
			GameObject go = CreateGo( mBottomGUIRoot, "line_h" + i);
			UISprite newSprite = go.AddComponent<UISprite>();
			newSprite.atlas = myAtlas;
			newSprite.spriteName = "Yellow_grid";
			newSprite.SetDimensions( 4, mCanvasHeight);
			
			go.transform.localPosition = new Vector3(posTopLeft.x + resWidth * (i + 1), posTopLeft.y - (mCanvasHeight/2), 0.0f);
		}		
	}
	
	private void SetAnchor()
	{
		// Per-game pixel adjustments to the spin button background. They run before
		// StartReskinGui, which sizes the inactive overlay from these dimensions.
		if ( DGame.mGameID == "coctail" )
		{
			Vector3 scale = sprSpinButtonBackground.gameObject.transform.localPosition;
			scale.x += -2.0f;
			scale.y += -2.0f;
			sprSpinButtonBackground.gameObject.transform.localPosition = scale;			
		}
		else if ( DGame.mGameID == "pastryking" )
		{
			sprSpinButtonBackground.SetDimensions(124, 112 );
			Vector3 scale = sprSpinButtonBackground.gameObject.transform.localPosition;
			scale.x += 1.0f;
			sprSpinButtonBackground.gameObject.transform.localPosition = scale;						
		}
		else if ( DGame.mGameID == "easter" )
		{
			sprSpinButtonBackground.SetDimensions(116, 114 );
		}
		

		bool isScaling = true;
		
		if ( isScaling )
		{
			UIRoot root = NGUITools.FindInParents<UIRoot> ( gameObject );
			
			// Uniform scale from a 1200-unit reference width. With a 1920-pixel screen and
			// pixelSizeAdjustment 0.5 this gives 1920 / 1200 * 0.5 + 0.005 = 0.805 for both
			// anchors, and JackpotUI.mYIn becomes 110 * 0.805.
			float scaleFactor = ((float)Screen.width) / 1200.0f * root.pixelSizeAdjustment + 0.005f;
			JackpotUI.mYIn = 110.0f * scaleFactor;
			
			AnchorBottom.transform.localScale = new Vector3( scaleFactor, scaleFactor, scaleFactor );
			AnchorTop.transform.localScale = new Vector3( scaleFactor, scaleFactor, scaleFactor );
		}
		else
		{
			UIRoot root = NGUITools.FindInParents<UIRoot> ( gameObject );
			guiCamera = root.GetComponentInChildren< Camera >();
			
			sprBackgroundBottom.topAnchor.target = guiCamera.transform;
			sprBackgroundBottom.bottomAnchor.target = guiCamera.transform;
			sprBackgroundBottom.leftAnchor.target = guiCamera.transform;
			sprBackgroundBottom.rightAnchor.target = guiCamera.transform;
			
			sprBackgroundBottom.topAnchor.absolute = 80;
			sprBackgroundBottom.bottomAnchor.absolute = 0;
			sprBackgroundBottom.leftAnchor.absolute = 0;
			sprBackgroundBottom.rightAnchor.absolute = 0;
			
			// This reduces to Screen.height / activeHeight. The 1018-unit bar is scaled by it, and
			// the width it leaves over is spread in sixths between the buttons.
			float scaleFactor = (float)Screen.width / (Screen.width *root.activeHeight / Screen.height);
			float guiWidth = 1018.0f * scaleFactor;
			float leftoverWidth = Screen.width - guiWidth;
			
			btnBoosts.transform.localPosition = new Vector3(leftoverWidth*1/6 + 093.0f*scaleFactor - Screen.width/2, btnBoosts.transform.localPosition.y, btnBoosts.transform.localPosition.z);
			btnLines.transform.localPosition = new Vector3(leftoverWidth*2/6 + 287.0f*scaleFactor - Screen.width/2, btnLines.transform.localPosition.y, btnLines.transform.localPosition.z);
			btnBet.transform.localPosition = new Vector3(leftoverWidth*3/6 + 489.0f*scaleFactor - Screen.width/2, btnBet.transform.localPosition.y, btnBet.transform.localPosition.z);
			sprWin.transform.localPosition = new Vector3(leftoverWidth*4/6 + 671.0f*scaleFactor - Screen.width/2, sprWin.transform.localPosition.y, sprWin.transform.localPosition.z);
			btnMaxBet.transform.localPosition = new Vector3(leftoverWidth*5/6 + 885.0f*scaleFactor - Screen.width/2, btnMaxBet.transform.localPosition.y, btnMaxBet.transform.localPosition.z);
			btnSpin.transform.localPosition = new Vector3(leftoverWidth*5/6 + 967.0f*scaleFactor - Screen.width/2, btnSpin.transform.localPosition.y, btnSpin.transform.localPosition.z);
		}
	}
	
	// Only for debug
	public string Float2Hex(float floatVal)
	{
    	// BitConverter gives the bytes in machine order; the loop reads them backwards. On a
    	// little-endian machine this yields the IEEE bits most significant byte first, e.g. 1.0f
    	// becomes "3F800000".
    	byte[] bytes = BitConverter.GetBytes(floatVal);
	   	string val = string.Empty;
    	for (int i = bytes.Length - 1; i >= 0; i--)
      		val += bytes[i].ToString("X2");
    	return val;
	}
	
    private void StartReskinGui()
    {
        // The inactive overlay starts fully transparent; SetBottomGuiInactive makes it opaque.
        sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

        // Each game id picks its atlas and two font colors; all of them load the same font. An
        // unknown id falls back to the amazonia atlas and keeps the default colors.
        if (DGame.mGameID == "amazonia")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/amazoniaGuiAtlas");
            myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myBottomFontColor1 = new Color(205.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f);
            myBottomFontColor2 = new Color(0.0f / 255.0f, 75.0f / 255.0f, 0.0f / 255.0f);
        }
        else if (DGame.mGameID == "cats")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/catnipGuiAtlas");
            myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myBottomFontColor1 = new Color(255.0f / 255.0f, 250.0f / 255.0f, 200.0f / 255.0f);
            myBottomFontColor2 = new Color(60.0f / 255.0f, 35.0f / 255.0f, 0.0f / 255.0f);
        }
        else if (DGame.mGameID == "neon")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/neonGuiAtlas");
            myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myBottomFontColor1 = new Color(255.0f / 255.0f, 205.0f / 255.0f, 0.0f / 255.0f);
            myBottomFontColor2 = new Color(10.0f / 255.0f, 250.0f / 255.0f, 149.0f / 255.0f);
        }
        else if (DGame.mGameID == "treasure")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/treasureGuiAtlas");
            myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myBottomFontColor1 = new Color(255.0f / 255.0f, 210.0f / 255.0f, 150.0f / 255.0f);
            myBottomFontColor2 = new Color(75.0f / 255.0f, 50.0f / 255.0f, 35.0f / 255.0f);
        }
		else if (DGame.mGameID == "pastryking")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/pastrykingGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(177.0f / 255.0f,  49.0f / 255.0f,  33.0f / 255.0f);
			myBottomFontColor2 = new Color(177.0f / 255.0f,  49.0f / 255.0f,  33.0f / 255.0f);
		}
		else if (DGame.mGameID == "coctail")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/coctailGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor2 = new Color(0.0f / 255.0f, 82.0f / 255.0f, 94.0f / 255.0f);
			myBottomFontColor1 = new Color(217.0f / 255.0f, 215.0f / 255.0f, 179.0f / 255.0f);
		}
		else if (DGame.mGameID == "garden")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/gardenGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(255.0f / 255.0f, 221.0f / 255.0f, 104.0f / 255.0f);
			myBottomFontColor2 = new Color(255.0f / 255.0f, 221.0f / 255.0f, 104.0f / 255.0f);
			// Only garden adds its own bonus game prefab here. coctail gets its bonus prefab in
			// SetStartValue.
			MyTools.AddChildPrefab(gameObject, "Prefabs/GardenBonusGameGui");
		}
		else if (DGame.mGameID == "easter")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/easterGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(221.0f / 255.0f, 220.0f / 255.0f, 254.0f / 255.0f);
			myBottomFontColor2 = new Color(255.0f / 255.0f, 217.0f / 255.0f, 139.0f / 255.0f);
		}
		else if (DGame.mGameID == "dragon")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/dragonGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(195.0f / 255.0f, 195.0f / 255.0f, 196.0f / 255.0f);
			myBottomFontColor2 = new Color(248.0f / 255.0f, 150.0f / 255.0f, 4.0f / 255.0f);
		}
		else if (DGame.mGameID == "irish")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/irishGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(2.0f / 255.0f, 2.0f / 255.0f, 2.0f / 255.0f);
	        myBottomFontColor2 = new Color(2.0f / 255.0f, 2.0f / 255.0f, 2.0f / 255.0f);
			// Both irish and hansel use this resize of the bottom buttons.
			ButtonsChangeDimForIrish();
		}
		else if (DGame.mGameID == "hansel")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/hanselGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(50.0f / 255.0f, 71.0f / 255.0f, 79.0f / 255.0f);
	        myBottomFontColor2 = new Color(50.0f / 255.0f, 71.0f / 255.0f, 79.0f / 255.0f);
			ButtonsChangeDimForIrish();
		}
		else if (DGame.mGameID == "spa")
		{
			myAtlas = DGame.GetUIAtlas("Atlas/spaGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
			myBottomFontColor1 = new Color(238.0f / 255.0f, 202.0f / 255.0f,  139.0f / 255.0f);
	        myBottomFontColor2 = new Color(95.0f / 255.0f, 28.0f / 255.0f,  12.0f / 255.0f);
		}
		else
		{
			myAtlas = DGame.GetUIAtlas("Atlas/amazoniaGuiAtlas");
			myUIFontBottom = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
		}

        // Color for the win label while free-spin winnings are shown. Three skins get a darker
        // shade.
        mBottomWinAllFreeColor = new Color(0.0f / 255.0f, 255.0f / 255.0f, 128.0f / 255.0f);
		if ( DGame.mGameID == "pastryking" || DGame.mGameID == "irish" || DGame.mGameID == "hansel" )
		{
	        mBottomWinAllFreeColor = new Color(0.0f / 255.0f, 100.0f / 255.0f, 55.0f / 255.0f);
		}
        
		sprBackgroundBottom.atlas = myAtlas;
		sprBackgroundBottom.spriteName = "foot";
		
        // Every button gets the new atlas. Hover uses the normal sprite (_n) and pressed uses the
        // _h sprite, so hovering shows no change.
        UISprite mySprite = btnBoosts.GetComponentInChildren<UISprite>();
        mySprite.atlas = myAtlas;
		btnBoosts.normalSprite = "boosts_n";
		btnBoosts.hoverSprite = "boosts_n";
		btnBoosts.pressedSprite = "boosts_h";
		
        mySprite = btnLines.GetComponentInChildren<UISprite>();
        mySprite.atlas = myAtlas;
		btnLines.normalSprite = "lines_n";
		btnLines.hoverSprite = "lines_n";
		btnLines.pressedSprite = "lines_h";
			
        mySprite = btnBet.GetComponentInChildren<UISprite>();
        mySprite.atlas = myAtlas;
		btnBet.normalSprite = "bet_n";
		btnBet.hoverSprite = "bet_n";
		btnBet.pressedSprite = "bet_h";
		
        mySprite = btnMaxBet.GetComponentInChildren<UISprite>();
        mySprite.atlas = myAtlas;
		btnMaxBet.normalSprite = "maxbet_n";
		btnMaxBet.hoverSprite = "maxbet_n";
		btnMaxBet.pressedSprite = "maxbet_h";
			
        mySprite = btnSpin.GetComponentInChildren<UISprite>();
        mySprite.atlas = myAtlas;
		btnSpin.normalSprite = "spin_n";
		btnSpin.hoverSprite = "spin_n";
		btnSpin.pressedSprite = "spin_h";
		
        // All labels share one bitmap font. Lines and bet use Color2; win and total bet use
        // Color1.
        labLines.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
		labLines.color = myBottomFontColor2;
        labLinesTitle.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
        labLinesTitle.color = myBottomFontColor2;

        labBet.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
        labBet.color = myBottomFontColor2;
        labBetTitle.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
        labBetTitle.color = myBottomFontColor2;

        sprWin.atlas = myAtlas;
        sprWin.spriteName = "win";

        labWin.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
        labWin.color = myBottomFontColor1;
        labWinTitle.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
        labWinTitle.color = myBottomFontColor1;

		labFreeSpinCount.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
		labFreeSpinFreeText.bitmapFont = myUIFontBottom.GetComponent<UIFont>();
		// amazonia and cats draw the free-spin text in Color2; all other skins use Color1.
		if ( DGame.mGameID == "amazonia" || DGame.mGameID == "cats" )
		{
	        labFreeSpinFreeText.color = myBottomFontColor2;
		}
		else
		{
	        labFreeSpinFreeText.color = myBottomFontColor1;
		}

        sprFreeSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        
        mIsButtonWinAndTotalbetWithImage = false;
        // These skins carry the titles in the sprites, so the label titles are blanked.
        // SetLabWinToTotalBet and SetWinLabel then switch sprWin between its win and total-bet
        // sprites.
        if ( DGame.mGameID == "pastryking" || DGame.mGameID == "coctail" || DGame.mGameID == "garden" || DGame.mGameID == "easter" || DGame.mGameID == "dragon" || DGame.mGameID == "irish" || DGame.mGameID == "hansel" || DGame.mGameID == "spa" )
        {
            mIsButtonWinAndTotalbetWithImage = true;
            labLinesTitle.text = string.Empty;
            labBetTitle.text = string.Empty;
        }
		
        //- btnBet moeten we eruit halen, we kunnen geen collider gebruiken,
        //-ze staan allemaal in de zelfde layer alsof het de zelfde child is
        btnBet.GetComponent<Collider>().enabled = false;
        // SetHudState also turns these two colliders off at its start and its end, so only the
        // arrow buttons change lines and bet.
        btnLines.GetComponent<Collider>().enabled = false;
		
        //- nieuwe image goed stellen
		if ( DGame.mGameID == "dragon" )	//- spec zeg van OW
		{
			sprBgInactive.spriteName = "dragon_dimmed";
		}
		else
		{
	        sprBgInactive.spriteName = "dimmed_spin";
		}
        
        // Fixed spot over the spin button, sized like its background, so the dimmer covers the
        // button once SetBottomGuiInactive raises its alpha.
        sprBgInactive.gameObject.transform.localPosition = new Vector3(487.0f, 55.0f);
        sprBgInactive.SetDimensions( sprSpinButtonBackground.width, sprSpinButtonBackground.height );
		
		// Memory is released only after the skin assets above have been assigned.
		StartCoroutine(FreeMemory());
		
		// GetSpinButtonWorldPos needs this camera to convert the spin button position.
		UIRoot root = NGUITools.FindInParents<UIRoot> ( mInstance.gameObject );
		mInstance.guiCamera = root.GetComponentInChildren< Camera >();
		
    }

    /// <summary>
    /// Fixed pixel sizes for the irish and hansel sprites, whose button art differs in size.
    /// </summary>
    private void ButtonsChangeDimForIrish()
    {
        UISprite mySprite = btnBoosts.GetComponentInChildren<UISprite>();
        mySprite.SetDimensions(180, 71);
        mySprite = btnLines.GetComponentInChildren<UISprite>();
        mySprite.SetDimensions(170, 71);
        mySprite = btnBet.GetComponentInChildren<UISprite>();
        mySprite.SetDimensions(202, 71);
        mySprite = btnMaxBet.GetComponentInChildren<UISprite>();
        mySprite.SetDimensions(282, 78);
    }

    /// <summary>
    /// Returns zero when no HUD exists. The bottom anchor's scale is passed along so the result
    /// accounts for SetAnchor's scaling.
    /// </summary>
    public static Vector3 GetSpinButtonWorldPos()
    {
    	if (mInstance == null) return Vector3.zero;
    	
    	return MyTools.NGUIToWordPos( mInstance.guiCamera, mInstance.btnSpin.gameObject, true, mInstance.AnchorBottom.transform.localScale.x );
    }
    
    /// <summary>
    /// Waits one physics step and 0.1 s so the reskin has taken effect, then collects garbage and
    /// unloads assets that nothing references any more.
    /// </summary>
    private IEnumerator FreeMemory()
    {
    	yield return new WaitForFixedUpdate();
    	yield return new WaitForSeconds(0.1f);
    	
    	GC.Collect();
    	Resources.UnloadUnusedAssets();
    }
    
	/// <summary>
	/// Called once from Create after mReceiver is set, because SetLinesBetInit sends
	/// OnPlineCountChange. Layout comes before the reskin, and the window size is computed before
	/// CountCoinUiEndPosition, which reads it.
	/// </summary>
	public void SetStartValue()
	{	
		name = "BottomPrefab";
		
		sprTutBg.gameObject.SetActive(false);
		
		if (DGame.mGameID == "coctail")
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
			GameObject bonusingame = MyTools.AddChildPrefab(root.gameObject, "Prefabs/BonusGameGui");
		}
		
        mGoInGameGui = GameObject.Find("InGameGui");
        mGoPayTableGui = GameObject.Find("PayTableGui");
		// Both branches make sure PayTableNew is attached; SetPayTable later drives whichever pay
		// table component is present.
		if (DGame.IsLocalServer())
		{
			if (mGoPayTableGui.GetComponent<PayTableNew>() == null)
				mGoPayTableGui.AddComponent<PayTableNew>();// on local server payTable transfered into editor and should be reactivated.
		}else
		{
			if (mGoPayTableGui.GetComponent<PayTableNew>() == null)
				mGoPayTableGui.AddComponent<PayTableNew>();
		}
		
		// The top bar is switched on here only for the local server; otherwise its active state
		// stays as the prefab has it.
		if (MainMenuGui.mIsLocalServer)
		{
			AnchorTop.SetActive(true);
		}
		
		SetAnchor();
		
		StartReskinGui();
		
		mCameraOriginPosition = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		
		// Projects the screen corners (0,0) and (Screen.width, Screen.height), at the camera's z
		// distance, into world space and then into root panel units. The width is kept signed and
		// the height is taken as an absolute value.
		Vector3 posTopLeft = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), DGame.GetMyMainCamera().ScreenToWorldPoint(new Vector3(0.0f, 0.0f, DGame.GetMyMainCamera().transform.localPosition.z )), mBottomGUIRoot);
		Vector3 posBottomRight = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), DGame.GetMyMainCamera().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, DGame.GetMyMainCamera().transform.localPosition.z )), mBottomGUIRoot);
		mWindowWidth = (int)posBottomRight.x - (int)posTopLeft.x;
		mWindowHeight = Mathf.Abs((int)posBottomRight.y - (int)posTopLeft.y);
		
		SetSpinCanvasPosition();
		
		labFreeSpinCount.text = string.Empty;
		labFreeSpinFreeText.text = string.Empty;
		sprHolForAutospin.gameObject.SetActive(true);
		if (DGame.mGameID == "coctail")
		{
			sprHolForAutospin.gameObject.transform.localPosition = new Vector3(5.0f, 0.0f, 0.0f);
		}
		else if (DGame.mGameID == "cats")
		{
			sprHolForAutospin.gameObject.transform.localPosition = new Vector3(6.0f, 0.0f, 0.0f);
		}
		else
		{
			sprHolForAutospin.gameObject.transform.localPosition = new Vector3(7.0f, 0.0f, 0.0f);
		}
		// Resets the spin counter that decides whether sprHolForAutospin shows in the Normal
		// state.
		beforeFirstSpinForAutoSpin = 0;
		btnWholeScreen.gameObject.SetActive(false);
		
		labLevel.text = string.Empty + UserData.mUserLevel;

		// Needs mReceiver and the pay table found above, because it notifies the receiver and may
		// refresh the pay table labels.
		SetLinesBetInit();
		
		mIsBetLinesLongTouch = false;
		
		mProgressivJackpotValue = 50000.0f;
		mProgJackTimeCount = 0.0f;
		mProgJackTimeInterval = 100.0f;
		mProgJackTimeDuration = 5.0f;
		mIsProgJack = false;
		
		sprTutSpinGlow.gameObject.SetActive(false);
		sprTutBoostGlow.gameObject.SetActive(false);
		
		// Countdown circles for the coin and XP boosts, hidden until UpdatePowerUp finds a running
		// boost.
		mGoPowerUpSpinCircleCoin = MyTools.FindObjectReq(gameObject, "spinTimerTexCoin");
		mGoPowerUpSpinCircleCoin.SetActive(false);
		tex2dCoin = MyTools.GetResource( "Texture/CountdownTimerCircle_violett", typeof( Texture2D ) ) as Texture2D;
		mGoPowerUpSpinCircleXp = MyTools.FindObjectReq(gameObject, "spinTimerTexXp");
		mGoPowerUpSpinCircleXp.SetActive(false);
		tex2dXp = MyTools.GetResource( "Texture/CountdownTimerCircle_green", typeof( Texture2D ) ) as Texture2D;

		SetBoostSpot();
		mFirstPowerUp = false;
		// Boost timers stay frozen until StartBoostFirst, ResumePowerup or PausePowerup(false)
		// releases them.
		mIsPowerUpPause = true;

		// OnDestroy removes this listener.
		OWEventManager.Instance.AddListener(OWEvent.SHOW_SYMBOLS, ShowSymbolsScreen);
		CountCoinUiEndPosition();
	}
	
	/// <summary>
	/// Fetches DGame's fresh canvas corners and centers btnSpinCanvas on them. With corners (-400,
	/// 300) and (400, -100), W = 800 and H = 400, and the center is (0, 100); isCenter uses the
	/// origin instead. The collider is sized to the canvas, so a tap anywhere on the reels hits it.
	/// </summary>
	public void SetSpinCanvasPosition(bool isCenter = false)
	{
		DGame.mInstance.SetCanvasTopLeftBottomRight();
		
        mCanvasWidth = (int)DGame.mCanvasNGUIBottomRight.x - (int)DGame.mCanvasNGUITopLeft.x;
        mCanvasHeight = Mathf.Abs((int)DGame.mCanvasNGUIBottomRight.y - (int)DGame.mCanvasNGUITopLeft.y);	
        
        if (isCenter)
        {
        	mSpinCanvasPos = Vector3.zero;
        }
        else
        {
        	mSpinCanvasPos = new Vector3((mCanvasWidth/2 + DGame.mCanvasNGUIBottomRight.x) - mCanvasWidth, (-mCanvasHeight/2 + DGame.mCanvasNGUIBottomRight.y) + mCanvasHeight, 0.0f);
        }        
        btnSpinCanvas.transform.localPosition = mSpinCanvasPos;
        btnSpinCanvas.GetComponent<BoxCollider>().size = new Vector2(mCanvasWidth, mCanvasHeight);
	}
	
	public void SetBoostSpot()
	{
		// The boost marker shows while any boost is owned or any boost timer is running.
		if (DGame.IsAnyBoost() || mPWState.Count > 0)
		{
			sprBoostSpot.gameObject.SetActive(true);
		}
		else
		{
			sprBoostSpot.gameObject.SetActive(false);
		}
	}

	private void ShowSymbolsScreen(OWEvent ev, object data)
	{
		// The pay table is only toggled later, in Update.
		mRequestSymbolScreen = true;
	}
	
	public void SetAutoSpinText(string text)
	{
		labFreeSpinFreeText.text = text;
		// A value of 5 makes the next Normal state hide sprHolForAutospin, which needs the counter
		// at 2 or more.
		beforeFirstSpinForAutoSpin = 5;
	}
	
	private void SetProgressiveJackpotValue()
	{
		// The flag is cleared first and set again only for neon at the highest bet index with all
		// lines active.
		DGame.mIsProgressiveJackpot = false;
		if (DGame.mGameID == "neon")
		{
			if (mActBetIndex == mMaxBetIndex && mLinesValue == maxLinesValue)
			{
				DGame.mIsProgressiveJackpot = true;
			}
		}

	}

    /// <summary>
    /// The same check as SetProgressiveJackpotValue, without writing DGame's flag.
    /// </summary>
    public bool IsProgressiveJackpot()
    {
		if (DGame.mGameID == "neon")
		{
			if (mActBetIndex == mMaxBetIndex && mLinesValue == maxLinesValue)
			{
				return true;
			}
		}
        return false;
    }

	private int SetMaxLinesValueSpec()
	{
		// dragon always plays every payline. Other games get the level's line allowance capped at
		// the table size, e.g. 25 allowed with 20 lines in the table gives 20.
		if (DGame.mGameID == "dragon")
		{
			return LocalServer.GetPayLines().Length;
		}
		int result = UserData.GetLinesForLevel(UserData.mUserLevel);
		if ( result > LocalServer.GetPayLines().Length )
		{
			result = LocalServer.GetPayLines().Length;
		}
		return result;
	}
	
	public void SetLinesBetInit()
	{
		// On the first call inside SetStartValue, mMinBetValue is still 0, so Create runs
		// SetMinBetIndex again after setting it.
		mInstance.SetMinBetIndex();
		
		mInstance.labLevel.text = string.Empty + UserData.mUserLevel;
		maxLinesValue = SetMaxLinesValueSpec();

        int[][] payLines = LocalServer.GetPayLines();
        if (maxLinesValue > payLines.Length || DGame.mGameID == "dragon")
        {
            maxLinesValue = payLines.Length;
        }

		mLinesValue = maxLinesValue;

		// Starts at the highest bet index; SetStartBet then lowers it to fit the player's coins.
		mMaxBetIndex = UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count - 1;
		mActBetIndex = mMaxBetIndex;
		
		SetStartBet();

        mCreditValue = UserData.mUserCoins;
		mWinValue = 0;
        labCredits.text = ChangeIntToStringWithCommas(mCreditValue);

        SetLinesBetValues();
		SetProgressiveJackpotValue();
		
		// Fallback when even the chosen stake is more than the balance. With 20 lines at 50 each,
		// a stake of 1000 against 800 credits drops to bet index 0.
		if (mLinesValue * mBetValue > mCreditValue)
		{
			mActBetIndex = 0;
			SetLinesBetValues();
		}
	}
	
    /// <summary>
    /// After a level change the line limit and top bet index are recomputed. The chosen line count
    /// is only reset to the new limit when that limit changed, and only then is the full refresh
    /// with the receiver message run.
    /// </summary>
    public static void SetUserLevelChange()
	{
		mInstance.labLevel.text = string.Empty + UserData.mUserLevel;
		int prevLineValue = mInstance.maxLinesValue;
		mInstance.maxLinesValue = mInstance.SetMaxLinesValueSpec();
		mInstance.mMaxBetIndex = UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count - 1;
		if (prevLineValue != mInstance.maxLinesValue)
		{
			mInstance.mLinesValue = mInstance.maxLinesValue;
		}
		mInstance.labLines.text = string.Empty + mInstance.mLinesValue + "/" + mInstance.maxLinesValue;
		mInstance.labBet.text = string.Empty + mInstance.mBetValue;
		mInstance.GetBetWinLabelPosition(mInstance.labBet);
		if (prevLineValue != mInstance.maxLinesValue)
		{
			mInstance.SetLinesBetValues();
		}
		mInstance.SetProgressiveJackpotValue();
	}
	
	private IEnumerator CoinDebug()
	{
		yield return new WaitForSeconds(0.5f);
		
		for(int i = 0; i < 50; i++)
		{
			yield return new WaitForSeconds(4.0f);
		}
	}
	
	/// <summary>
	/// The "#,#" format prints nothing for 0, hence the explicit "0". Otherwise it groups digits
	/// with the current culture's separator, e.g. 1234567 becomes 1,234,567.
	/// </summary>
	private string ChangeIntToStringWithCommas(long aNumber)
	{
		if (aNumber == 0)
		{
			return "0";
		}
		else
		{
			return aNumber.ToString("#,#");
		}
	}
	
	void Update()
	{
		// normalizedX holds the vertical fraction and normalizedY the horizontal one. A click
		// between 16% and 90% of the screen height that falls outside the reel canvas's screen
		// rectangle zooms out a zoomed-in view.
		if (Input.anyKeyDown)
		{
			float normalizedX=(Input.mousePosition.y)/Screen.height;
			float normalizedY=(Input.mousePosition.x)/Screen.width;
			
			Camera guiCamera = DGame.GetMyMainCamera();
			Vector3 myScreenWorldBottomRight = guiCamera.WorldToScreenPoint(DGame.mCanvasTopLeft);
			Vector3 myScreenWorldTopLeft = guiCamera.WorldToScreenPoint(DGame.mCanvasBottomRight);

			if (normalizedX>0.16f && normalizedX<0.9f)
			{
				if (normalizedX < myScreenWorldTopLeft.y/Screen.height || normalizedX > myScreenWorldBottomRight.y/Screen.height || normalizedY < myScreenWorldBottomRight.x/Screen.width || normalizedY > myScreenWorldTopLeft.x/Screen.width)
				{
					if (SlotZoom.IsZoomedIn())
					{
						SlotZoom.ZoomOut (SlotZoom.ZoomPromoter.ClickOutside);
					}
				}
			}
		}
		
        // Handles the SHOW_SYMBOLS request raised by ShowSymbolsScreen.
        if (mRequestSymbolScreen)
        {
            mRequestSymbolScreen = false;
            SetPayTable();
        }
        
        // The boost tutorial starts only in the calm Normal state: a boost is owned, none is
        // running, and no pop-up or modal panel is open. The flag is cleared so it runs once.
        if (mIsNeedBoostTutorial && DGame.IsAnyBoost() && mPWState.Count == 0 && mSpinState == SpinState.Normal && !InGameGui.mInstance.mIsPopUpShow && ContextResolver.Resolve<GUIManager>().TopMostModalPanel() == null)
        {
        	AutoSpinStop(false);
			TutorialManagerPrinotor.mInstance.StartCoroutine( TutorialManagerPrinotor.mInstance.TutorialPlayDelay (gameObject, "tutorial_boosts", 0.0f) );
        	mIsNeedBoostTutorial = false;
        }
		UpdatePowerUp();
		
		// Long press: OnPress seeds mTime with 0.1. Once the total passes mAutoSpinTimeLenght,
		// autospin starts, and AutoSpinPlay clears the pressed flag so it triggers only once.
		if (mIsSpintButtonPressed && mTime > 0)
		{
			mTime += Time.deltaTime;
			if (mTime > mAutoSpinTimeLenght)
			{
				AutoSpinPlay();
			}
		}
		
		// Credit count-up with one step every 0.1 s. A win of 1000 adds 50 per step and finishes
		// in about 2 s. For a loss the step is forced to 1, which already overshoots the lower
		// target, so the new value shows after one step.
		if (mIsCreditGrowing){
			mCreditTime += Time.deltaTime;
			if (mCreditTime > 0.1f)
			{
				mCreditStartValue += mCreditPlusValue;
				if (mCreditStartValue > mCreditValue)
				{
					mCreditStartValue = mCreditValue;
					mIsCreditGrowing = false;
				}
            	labCredits.text = ChangeIntToStringWithCommas(mCreditStartValue);
            	mCreditTime = 0.0f;
			}
		}

		// amazonia uses its own blink tone; every other game id gets the same color.
		if (mIsFreeSpinButtonBlink > 0)
		{
			mFreeSpinCnt += Time.deltaTime * 2.0f;
			Color btncolor = Color.white;
			if ( DGame.mGameID == "amazonia" )
			{
				mFreeSpinBlinkColor = new Color(19.0f/255.0f, 109.0f/255.0f, 122.0f/255.0f);
			}
			else if ( DGame.mGameID == "cats" )
			{
				mFreeSpinBlinkColor = new Color(116.0f/255.0f, 108.0f/255.0f, 0.0f/255.0f);
			}
			else if ( DGame.mGameID == "neon" )
			{
				mFreeSpinBlinkColor = new Color(116.0f/255.0f, 108.0f/255.0f, 0.0f/255.0f);
			}
			else if ( DGame.mGameID == "treasure" )
			{
				mFreeSpinBlinkColor = new Color(116.0f/255.0f, 108.0f/255.0f, 0.0f/255.0f);
			}
			else if ( DGame.mGameID == "pastryking" )
			{
				mFreeSpinBlinkColor = new Color(116.0f/255.0f, 108.0f/255.0f, 0.0f/255.0f);
			}
			else 
			{
				mFreeSpinBlinkColor = new Color(116.0f/255.0f, 108.0f/255.0f, 0.0f/255.0f);
			}
			
			if (mIsFreeSpinButtonBlink == 1)
			{
				btncolor = Color.Lerp(Color.white, mFreeSpinBlinkColor, mFreeSpinCnt);
				if (mFreeSpinCnt > 1.0f)
				{
					mIsFreeSpinButtonBlink = 2;
					mFreeSpinCnt = 0.0f;
				}
			}
			else if (mIsFreeSpinButtonBlink == 2)
			{
				btncolor = Color.Lerp(mFreeSpinBlinkColor, Color.white, mFreeSpinCnt);
				if (mFreeSpinCnt > 1.0f)
				{
					mIsFreeSpinButtonBlink = 1;
					mFreeSpinCnt = 0.0f;
				}
			}
			else if (mIsFreeSpinButtonBlink == 10)
			{
				// Phase 10 lerps white to white, so the button holds plain white for half a second
				// and then blinking stops.
				btncolor = Color.Lerp(Color.white, btncolor, mFreeSpinCnt);
				if (mFreeSpinCnt > 1.0f)
				{
					mIsFreeSpinButtonBlink = 0;
				}
			}
			// The tint goes into every button state as well as the child sprite, so hover and
			// press do not undo the blink.
			btnSpin.defaultColor = btncolor;
			btnSpin.hover = btncolor;
			btnSpin.pressed = btncolor;

			if ( btnSpin != null && btnSpin.gameObject.activeSelf && btnSpin.GetComponentInChildren<UISprite>() != null )
			{
				btnSpin.GetComponentInChildren<UISprite>().color = btncolor;
			}
		}		
	}

	/// <summary>
	/// Closes the top modal panel when the network layer exists, tells the receiver, and switches
	/// the HUD to AutoSpin. mTime keeps its value, which OnClickSpinButtom uses to ignore the click
	/// that ends this long press.
	/// </summary>
	public void AutoSpinPlay()
	{
        if (NetworkObserver.Instance != null)
        {
            ContextResolver.Resolve<GUIManager>().RemoveTopModalPanel();
        }
        
		mIsSpintButtonPressed = false;
		mIsAutoSpin = true;
        mReceiver.SendMessage("OnSpinButtonAutoSpin", mIsAutoSpin, SendMessageOptions.DontRequireReceiver);
		SetHudState(SpinState.AutoSpin);
	}
	
	/// <summary>
	/// Gives the preceding feature time to close before autospin resumes.
	/// </summary>
	private IEnumerator StartAutoSpinAfterExtras(float aTime)
	{
		yield return new WaitForSeconds(aTime);
		AutoSpinPlay();
	}
	
	public void AfterFreeSpinCheckAutoSpin()
	{
		// The dimmer is hidden first. Autospin resumes one second later only if it was running
		// when free spins began, and the snapshot is then cleared.
		sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		if (mIsAutoSpinBeforeFreeSpin)
		{
			StartCoroutine(StartAutoSpinAfterExtras(1.0f));
		}
		mIsAutoSpinBeforeFreeSpin = false;
	}
	
	public void AfterMiniGameCheckAutoSpin()
	{
		sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		if (mIsAutoSpinBeforeMiniGame)
		{
			StartCoroutine(StartAutoSpinAfterExtras(0.1f));
		}
		mIsAutoSpinBeforeMiniGame = false;
	}
	
	public void AfterBigWinCheckAutoSpin()
	{
		sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		if (mIsAutoSpinBeforeBigWin)
		{
			StartCoroutine(StartAutoSpinAfterExtras(0.1f));
		}
		mIsAutoSpinBeforeBigWin = false;
	}
	
	public void AfterProgressiveJackpotCheckAutoSpin()
	{
		sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		if (mIsAutoSpinBeforeProgressiveJackpot)
		{
			StartCoroutine(StartAutoSpinAfterExtras(0.1f));
		}
		mIsAutoSpinBeforeProgressiveJackpot = false;
	}
	
	public void AutoSpinStop(bool isPossibleTouch, bool amIsAutoSpinBeforeBigWin = false)
	{
		// Autospin cannot be stopped while free spins remain.
		if (DGame.mInstance.mFreeSpinCount > 0)
		{
			return;
		}
		// While wins are being shown, a stop always returns the HUD to Normal so the buttons can
		// be touched again.
		if (DGame.mInstance.mGameState == DGame.GameState.ShowWinings)
		{
			isPossibleTouch = true;
		}
		mIsAutoSpinBeforeBigWin = amIsAutoSpinBeforeBigWin;
		// One argument arms both the big-win and the progressive-jackpot resume flags.
		mIsAutoSpinBeforeProgressiveJackpot = amIsAutoSpinBeforeBigWin;
		mIsAutoSpin = false;
        mReceiver.SendMessage("OnSpinButtonAutoSpin", mIsAutoSpin, SendMessageOptions.DontRequireReceiver);
		if (isPossibleTouch)
		{
			// mSpinState is reset before SetHudState in both branches. Otherwise SetHudState would
			// see the old AutoSpin state and force AutoSpin again.
			mSpinState = SpinState.Normal;
			SetHudState(SpinState.Normal);
		}
		else
		{
			mSpinState = SpinState.Normal;
			SetHudState(SpinState.InSpin);
		}
	}
	
	public void OnPress(bool p)
	{
		// Releasing the button ends the hold and plays the click sound. A new hold starts only
		// outside autospin and free spins.
		if (p == false)
		{
			mIsSpintButtonPressed = false;
			Sfx.PlaySfx("Button");
		}
		if (p == true && mIsAutoSpin == false && mSpinState != SpinState.FreeSpinFirst && mSpinState != SpinState.FreeSpin)
		{
			mIsSpintButtonPressed = true;
			mTime = 0.1f;
		}
	}
	
	/// <summary>
	/// A spin click first closes the boosts panel and the pay table and ends any blinking. Outside
	/// autospin it asks the receiver to spin.
	/// </summary>
	public void OnClickSpinButtom()
	{
		if (mBoostsPanel != null)
		{
			mBoostsPanel.GoBack();
		}
		if (mGoPayTableGui.activeSelf)
		{
            OnClickMenu();
		}

		FreeSpinButtonBlinkEnd();

		if (mIsAutoSpin == false)
		{
			if (NetworkObserver.Instance != null)
			{
                ContextResolver.Resolve<GUIManager>().RemoveTopModalPanel();
			}
			mIsSpintButtonPressed = false;
            mReceiver.SendMessage("OnSpinButtonPressed", SendMessageOptions.DontRequireReceiver);
        }
		else
		{
			// During FreeSpin a click while autospinning does nothing; during FreeSpinFirst it
			// only re-sends the autospin flag.
			if (mSpinState == SpinState.FreeSpin)
			{
            	return;
			}
			else if (mSpinState == SpinState.FreeSpinFirst)
			{
	            mReceiver.SendMessage("OnSpinButtonAutoSpin", mIsAutoSpin, SendMessageOptions.DontRequireReceiver);
            	return;
			}
			// mTime above the threshold means this click is the release of the hold that just
			// started autospin, so the timer is only reset. Any later click stops autospin.
			if (mTime > mAutoSpinTimeLenght)
            {
                mTime = 0.0f;
            }
            else
            {
				AutoSpinStop(false);
			}
		}
	}

	public void OnClickSpinCanvas()
	{
		if (mOnClickCanvas != null)
		{
			Vector3 guiWorldMousePos = Input.mousePosition;
			// Gives the mouse position a z equal to the distance from the camera to the canvas
			// plane, so ScreenToWorldPoint lands on the reels before conversion into root panel
			// units.
			guiWorldMousePos.z = DGame.mInstance.CanvasTopLeft.transform.position.z - DGame.GetMyMainCamera().gameObject.transform.position.z;
        	Vector3 posMouse = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), DGame.GetMyMainCamera().ScreenToWorldPoint(guiWorldMousePos), mBottomGUIRoot);
			
			int i = 0;
			int j = 0;
			
			for (int ii = 0; ii < DGame.mInstance.mReels.Count; ii++)
			{
				// Column: the first of five equal slices whose right edge is past the pointer, 0
				// if none. With a 1000-wide canvas centered at 0, the edges are -300, -100, 100,
				// 300 and 500, so x = 150 gives column 3.
				if (posMouse.x < (int)mSpinCanvasPos.x - (mCanvasWidth/2) + ( (ii + 1) * (mCanvasWidth/5) ))
				{
					i = ii;
					break;
				}
			}
			// Row: it loops over the tile count minus 2 and splits the height into thirds from the
			// bottom, then flips the index. With H = 300 centered at 0, y = -100 gives jj = 0 and
			// j = 2, the bottom row.
			for (int jj = 0; jj < DGame.mInstance.mReels[0].mTiles.Count - 2; jj++)
			{
				if (posMouse.y < (int)mSpinCanvasPos.y - (mCanvasHeight/2) + ( (jj + 1) * (mCanvasHeight/3) ))
				{
					j = Mathf.Abs(jj - 2);
					break;
				}
			}
			
	        mOnClickCanvas(i, j);
		}
		// A canvas click always counts as a spin click too, after the listeners have been told the
		// cell.
		OnClickSpinButtom();
	}
	
	public void OnClickWholeScreen()
	{
		// A full-screen tap ends the big win animation of amazonia, cats or neon; other games
		// ignore it.
		if ( DGame.mGameID == "amazonia" )
		{
			AmazoniaGame.mAmazoniaGame.BigWinAnimEndAfterTouch();
		}
		else if ( DGame.mGameID == "cats" )
		{
			CatBigWin.mInstance.mIsAnimationNeedEnd = true;
		}
		else if ( DGame.mGameID == "neon" )
		{
			NeonBigWin.mInstance.mIsAnimationNeedEnd = true;
		}
	}

	private void GetBetWinLabelPosition(UILabel lab)
	{
		// Pins the label at x = 11 and places its child coin sprite half the label width plus 14
		// to the left, 2 up. An 80-wide label puts the coin at x = -54.
		Vector3 v = lab.gameObject.transform.localPosition;
		v.x = 11.0f;
		lab.transform.localPosition = v;
       	GameObject goObj;
		goObj = MyTools.FindObjectReq(lab.gameObject, "sprCoin");
		Vector3 posSpr = Vector3.zero;
		posSpr.x = -(lab.width/2) - 14.0f;
		posSpr.y = 2.0f;
		goObj.gameObject.transform.localPosition = posSpr;
     }
	
	private void SetLinesBetValues()
	{
        // The central refresh after any lines or bet change. The receiver hears the line count
        // first; labels, the total-bet readout, the jackpot flag and an open pay table follow.
        mReceiver.SendMessage("OnPlineCountChange", mLinesValue, SendMessageOptions.DontRequireReceiver);
		labLines.text = string.Empty + mLinesValue + "/" + maxLinesValue;
		
		// Caps the index to the table, e.g. index 7 in a 5-entry table becomes 4. The lower end is
		// not checked here.
		if (UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count <= mActBetIndex)
		{
			mActBetIndex = UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count - 1;
		}

		mBetValue = UserData.GetBetPerLinesForLevel(UserData.mUserLevel)[mActBetIndex];
        labBet.text = string.Empty + mBetValue;
		GetBetWinLabelPosition(labBet);

		SetLabWinToTotalBet();
		SetProgressiveJackpotValue();
		
		if (mGoPayTableGui.activeSelf)
		{
			if (PayTableNew.mInstance != null)
			{
				PayTableNew.mInstance.SetPage0Labels();
			}
		}
	
	}
	
	/// <summary>
	/// Shows lines times bet per line, e.g. 20 lines at 50 shows 1,000, and sets the flag that
	/// stops running win animations from overwriting it.
	/// </summary>
	public void SetLabWinToTotalBet()
	{
		labWin.color = myBottomFontColor1;
        mIsTotalBetAndNotWin = true;
        labWinTitle.text = "TOTAL BET";
        if (mIsButtonWinAndTotalbetWithImage)
        {
        	labWinTitle.text = string.Empty;
        	sprWin.spriteName = "totalbet";
        }
        labWin.text = string.Empty + ChangeIntToStringWithCommas(mBetValue * mLinesValue);
        GetBetWinLabelPosition(labWin);
	}
	
	public void OnClickMaxBet()
	{
		// The highest line count and bet index of the current level.
		mLinesValue = maxLinesValue;
		mActBetIndex = mMaxBetIndex;
		SetLinesBetValues();
	}
	
	public void SetPaylinesCount(int aCount)
	{
		// aCount is used as given; the caller keeps it within 1 to maxLinesValue.
		mLinesValue = aCount;
		SetLinesBetValues();
	}
	
	public void OnClickBet()
	{
		// Wraps from the top bet to index 0, not to mMinBetIndex.
		mActBetIndex++;
		if (mActBetIndex > mMaxBetIndex)
		{
			mActBetIndex = 0;
		}
		SetLinesBetValues();
	}
	
	public void OnClickLines()
	{
		// dragon has a fixed line count, so the lines buttons only flash all paylines for a
		// second.
		if (DGame.mGameID == "dragon")
		{
			DGame.mInstance.mPayLineMan.ShowActives(LocalServer.GetPayLines().Length, 1.0f);
			return;
		}
        // Cycles 1 to maxLinesValue, e.g. 20 of 20 goes to 1.
        mLinesValue++;
		if (mLinesValue > maxLinesValue)
		{
			mLinesValue = 1;
		}
        labLines.text = string.Empty + mLinesValue + "/" + maxLinesValue;
		SetLinesBetValues();
	}

	public void OnClickLinesLeft()
	{
		if (DGame.mGameID == "dragon")
		{
			DGame.mInstance.mPayLineMan.ShowActives(LocalServer.GetPayLines().Length, 1.0f);
			return;
		}
		if (mIsBetLinesLongTouch)
		{
			return;
		}
        // Wraps from 1 to maxLinesValue.
        mLinesValue--;
        if (mLinesValue < 1)
		{
			mLinesValue = maxLinesValue;
		}
		SetLinesBetValues();
	}

	public void OnClickLinesRight()
	{
		if (DGame.mGameID == "dragon")
		{
			DGame.mInstance.mPayLineMan.ShowActives(LocalServer.GetPayLines().Length, 1.0f);
			return;
		}
		if (mIsBetLinesLongTouch)
		{
			return;
		}
        mLinesValue++;
		if (mLinesValue > maxLinesValue)
		{
			mLinesValue = 1;
		}
		SetLinesBetValues();
	}
	
	public void OnClickBetLeft()
	{
		if (mIsBetLinesLongTouch)
		{
			return;
		}
		// The left and right arrows wrap between mMinBetIndex and mMaxBetIndex, so bets below the
		// minimum are never chosen here.
		mActBetIndex--;
		if (mActBetIndex < mMinBetIndex)
		{
			mActBetIndex = mMaxBetIndex;
		}
		SetLinesBetValues();
	}
	
	public void OnClickBetRight()
	{
		if (mIsBetLinesLongTouch)
		{
			return;
		}
		mActBetIndex++;
		if (mActBetIndex > mMaxBetIndex)
		{
			mActBetIndex = mMinBetIndex;
		}
		SetLinesBetValues();
	}
	
	public IEnumerator LongTouchEnd()
	{
		// The flag is cleared only at the end of the frame, so click handlers fired in the same
		// frame as the release still see it and skip.
		yield return new WaitForEndOfFrame();
		mIsBetLinesLongTouch = false;
	}

	// aType... 0 ==> btn touch, 1 ==> BetPlus ... OK, 2 ==> BetMinus, 3 ==> LinesPlus, 4 ==> LinesMinus
	public void SetPressBetLines(int aType)
	{
		// Long-press stepping: type 1 raises the bet and 2 lowers it, 3 adds a line and 4 removes
		// one, each stopping at the bounds instead of wrapping. Type 0 changes nothing.
		if (aType == 1)
		{
			if (mActBetIndex < mMaxBetIndex)
			{
				mActBetIndex++;
				SetLinesBetValues();
			}
		}
		else if (aType == 2)
		{
			// A lower bet stops at mMinBetIndex and at 0.
			if (mActBetIndex > 0 && mActBetIndex > mMinBetIndex)
			{
				mActBetIndex--;
				SetLinesBetValues();
			}
		}
		else if (aType == 3)
		{
			if (DGame.mGameID == "dragon")
			{
				return;
			}
			if (mLinesValue < maxLinesValue)
			{
				mLinesValue++;
				SetLinesBetValues();
			}
		}
		else if (aType == 4)
		{
			if (DGame.mGameID == "dragon")
			{
				return;
			}
			if (mLinesValue > 1)
			{
				mLinesValue--;
				SetLinesBetValues();
			}
		}
	}
	
	// for tutorial
	public void SetBetMinimal()
	{
        // Drops to the lowest allowed bet and keeps the line count.
        mActBetIndex = mMinBetIndex;
        SetLinesBetValues();
	}
	
	public static void SetBetForStakeValue(int aData)
	{
		// Finds lines and bet whose product equals aData, starting from the current line count and
		// going down. For each line count the scan stops once the product exceeds aData, which
		// relies on ValidBets being ascending. With 20 lines, bets [1, 2, 5, 10] and aData 30,
		// counts 20 to 16 fail and 15 lines at bet 2 match.
		int valIndex = -1;
		int validIndex = 0;
		int valLines = mInstance.GetLinesValue();
		bool valSucc = false;

        SkyAppManager app = ContextResolver.Resolve<AppManager>() as SkyAppManager;
		for (int i = valLines; i > 0; i--)
		{
            for (int j = 0; j < app.ValidBets.Count; j++)
            {
                // A bet whose product already exceeds aData ends the scan for this line count.
                if (app.ValidBets[j] * i > aData)
				{
					break;
				}
				
                if (app.ValidBets[j] * i == aData)
                {
					// The index found in ValidBets is used as an index into the level's bet table
					// further down.
					valIndex = j;
					validIndex = j;
					valLines = i;
					
					valSucc = true;
					break;
				}
			}
			
			if (valIndex > -1)
			{
				mInstance.mLinesValue = valLines;
				break;
			}
		}
		
		// With no match, valIndex is still -1 and is raised here to mMinBetIndex, and lines fall
		// back to 1 below.
		if (valIndex < mInstance.mMinBetIndex)
		{
			valIndex = mInstance.mMinBetIndex;
		}
		//- index is zero we need to make special sure
		if (valIndex == -1)
		{
			//- we return the minimum bet
			mInstance.mActBetIndex = 0;
		}
		else
		{
			mInstance.mActBetIndex = valIndex;
			// The result never goes above the level's top bet index.
			if (mInstance.mActBetIndex > mInstance.mMaxBetIndex)
			{
				mInstance.mActBetIndex = mInstance.mMaxBetIndex;
			}
		}
		
		if (!valSucc)
		{
            mInstance.mLinesValue = 1;
        }
		
		mInstance.SetLinesBetValues();
	}
	
	//- for climb mode
	public static void SetPayLineAndBet(int aPayline, int aBet)
	{
		// The last table entry equal to aBet wins. With no match the index stays 0 and is then
		// raised to mMinBetIndex.
		int valIndex = 0;
        for (int i = 0; i < UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count; i++)
		{
			if (UserData.GetBetPerLinesForLevel(UserData.mUserLevel)[i] == aBet)
			{
				valIndex = i;
			}
		}
		
		if (valIndex < mInstance.mMinBetIndex)
		{
			valIndex = mInstance.mMinBetIndex;
		}
		//- index is zero we need to make special sure
		if (valIndex == -1)
		{
			//- we return the minimum bet
			mInstance.mActBetIndex = 0;
		}
		else
		{
			mInstance.mActBetIndex = valIndex;
			if (mInstance.mActBetIndex > mInstance.mMaxBetIndex)
			{
				mInstance.mActBetIndex = mInstance.mMaxBetIndex;
			}
		}
		
		// The payline count is taken as given.
		mInstance.mLinesValue = aPayline;
		
		mInstance.SetLinesBetValues();			// set Bet and Payline 
	}
	
	public void SetBet(int aBet)
	{
		// Same lookup as SetPayLineAndBet, without changing the lines.
		int valIndex = 0;
		
        for (int i = 0; i < UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count; i++)
		{
			if (UserData.GetBetPerLinesForLevel(UserData.mUserLevel)[i] == aBet)
			{
				valIndex = i;
			}
		}
		
		if (valIndex < mInstance.mMinBetIndex)
		{
			valIndex = mInstance.mMinBetIndex;
		}
		mActBetIndex = valIndex;
		
		SetLinesBetValues();
	}
	
	private void SetStartBet()
	{
		// Picks the highest bet whose stake times 10 is below the player's coins. With 20 lines,
		// bets [1, 5, 10, 50] and 5000 coins: 50 needs 10000, so bet 10 (2000) is chosen at index
		// 2. If none qualify the loop ends at -1, which becomes 0.
		mLinesValue = maxLinesValue;
		long credits = 10;
        int valueIndex = 0;
        valueIndex = UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count - 1;
        for (; valueIndex >= 0; valueIndex--)
        {
        	long actualStake = mLinesValue * UserData.GetBetPerLinesForLevel(UserData.mUserLevel)[valueIndex];
            if (actualStake * credits < UserData.GetUserCoins())
            {               	
                break;
            }
        }
        if (valueIndex < 0)
        {
        	valueIndex = 0;
        }
        mActBetIndex = valueIndex;
	}

	public void OnClickBuyChips()
	{
        // Only the catalog request is made here; the store UI is not opened directly.
        if (NetworkObserver.Instance != null)
        {
            // This will request catalog from RTP.
            ContextResolver.Resolve<SKUManager>().InitCatalog();
        }
	}

	public void OnClickMenu()
	{
		SetPayTable();
	}

    private void SetPayTable()
    {
    	// The toggle flag is the opposite of the current visibility, so the call opens a hidden
    	// table and closes a visible one.
    	if (mGoPayTableGui.GetComponent<PayTable>() != null)
    	{
    		mGoPayTableGui.GetComponent<PayTable>().SetChangesAfterInfoButton(!mGoPayTableGui.activeSelf);
    	}
    	else if (mGoPayTableGui.GetComponent<PayTableNew>() != null)
    	{
        	mGoPayTableGui.GetComponent<PayTableNew>().SetChangesAfterInfoButton(!mGoPayTableGui.activeSelf);
        }
        
        // Read after the toggle: an open table hides the player menu, and a closed one resets the
        // root position and re-enables the reel tap collider.
        if (mGoPayTableGui.activeSelf)
        {
        	if (NetworkObserver.Instance != null)
        	{
        		ContextResolver.Resolve<PlayerMenuManager>().Hide(true);
        	}
        }
        else
        {
        	mBottomGUIRoot.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        	btnSpinCanvas.GetComponent<Collider>().enabled = true;        	
        }
    }
	
	public void OnClickBack()
	{
		// Local server sessions reload the start scene; networked ones leave through the app's
		// transition manager.
		if (DGame.IsLocalServer())
		{
			Application.LoadLevel("startMenu");
		}
		else
        {
            ContextResolver.Resolve<AppManager>().TransitionManager.ExitGame();
        }
	}

	public void OnClickGamble()
	{

	}

	public void OnClickPay()
	{

	}

	public void OnClickBoosts()
	{
        if (NetworkObserver.Instance != null)
        {
            ContextResolver.Resolve<NetworkService>().FindServiceHandler<AnalyticsServiceHandler>().PostClientEvent(CLIENT_EVENT.BTN_CLICK, "clickEvent_Game_Boost");
			if (Application.isEditor)
            {
				ContextResolver.Resolve<NetworkService>().FindServiceHandler<AnalyticsServiceHandler>().PostClientEvent(CLIENT_EVENT.BTN_CLICK, "clickEvent_FacebookShareEvent");
			}
			
			if (Application.isEditor)
            {
				ContextResolver.Resolve<NetworkService>().FindServiceHandler<AnalyticsServiceHandler>().PostClientEvent(CLIENT_EVENT.BTN_CLICK, "facebook_FriendInviteSent");
			}
        }

        // With no panel open, owned or running boosts open the boosts panel. Otherwise the boosts
        // store is opened through its deep link when the network layer exists. A second click
        // while the panel is open sends it back.
        if (mIsBoostTouchPossible)
        {
			if (mBoostsPanel == null)
			{
				if (DGame.IsAnyBoost() || mPWState.Count > 0)
				{
					btnSpinCanvas.GetComponent<Collider>().enabled = false;	//- dummy touch will prevent that the below boosts box will be closed right one time
				    mBoostsPanel = TF_PWPanel.CreatePanels(gameObject, mBoostsRoot, mTutNeedGlow);
					mIsNeedBoostProgress = true;
					
					// Outside the glow tutorial the button locks until the panel reports home or
					// target. During the tutorial it stays clickable, and the glow request is used
					// up.
					mIsBoostTouchPossible = mTutNeedGlow;
					mTutNeedGlow = false;
				}
				else
				{
					if (NetworkObserver.Instance != null)
					{
						Action linkAction = ContextResolver.Resolve<DeepLinkManager>().ResolveLinkAction("panels/store/boosts");
						if (linkAction != null)
						{
							linkAction();
						}
					}
				}
			}
			else
			{
				mBoostsPanel.GoBack();
			}
		}
	}

	private void UpdatePowerUp()
	{
		// Coin boost circle: the texture is set up once (state 1 to 2), then it shows the
		// remaining fraction. Progress 0.25 shows 0.75 of the circle.
		if (mPowerUpSpinCoin > 0)
		{
			DoPEffect();
			mGoPowerUpSpinCircleCoin.SetActive(true);
			CircleProgress cp = mGoPowerUpSpinCircleCoin.GetComponent<CircleProgress>();
			if (mPowerUpSpinCoin == 1)
			{
				mPowerUpSpinCoin = 2;
				cp.Setup( tex2dCoin, new Vector2(1, 1));
			}
			float pr = GetPowerupProgress(BoostInfo.Type.Coin);
			int l = (int) (1.0f + (1.0f - pr) * 15.0f + 0.5f);
			cp.SetProgress(1.0f - pr);
		}
		if (mPowerUpSpinXp > 0)
		{
			DoPEffect();
			mGoPowerUpSpinCircleXp.SetActive(true);
			CircleProgress cp = mGoPowerUpSpinCircleXp.GetComponent<CircleProgress>();
			if (mPowerUpSpinXp == 1)
			{
				mPowerUpSpinXp = 2;
				cp.Setup( tex2dXp, new Vector2(1, 1));
			}
			float pr = GetPowerupProgress(BoostInfo.Type.XP);
			int l = (int) (1.0f + (1.0f - pr) * 15.0f + 0.5f);
			cp.SetProgress(1.0f - pr);
		}

		// Walks backwards so StopPowerup can remove the current entry without skipping the next
		// one. Progress is elapsed over lifetime, e.g. 60 s with 45 s left gives 0.25.
		for (int i = mPWState.Count - 1; i >= 0; i--)
		{
			HUDPWState hps = mPWState[i];
			if (hps.mTimer > 0)
			{
				if (mIsPowerUpPause == false)
				{
					hps.mTimer -= Time.deltaTime;
				}
				hps.mProgress = (hps.mBaseTime - hps.mTimer) / hps.mBaseTime;

				if (hps.mProgress > 0.9f && hps.mNeedWarning)
				{
					hps.mNeedWarning = false;
				}
			}
			else
			{
				// When any boost expires, both circles are hidden whatever the expired boost's
				// type, and the small flying icon is removed.
				mPowerUpSpinCoin = 0;
				mGoPowerUpSpinCircleCoin.SetActive(false);
				mPowerUpSpinXp = 0;
				mGoPowerUpSpinCircleXp.SetActive(false);
				SetBoostSpot();

				if ( mGoBoostFlyingLittle != null)
				{
					Destroy(mGoBoostFlyingLittle);
				}
				StopPowerup(hps.mPW);
			}
		}
	}

	private void DoPEffect()
	{
		// Spawns a star about every 0.075 s, roughly 13 per second. Subtracting the delay keeps
		// that pace at any frame rate. With both boosts running it is called twice a frame,
		// doubling the rate.
		mPECnt += Time.deltaTime;
		float delay = 0.075f;
		if (mPECnt >= delay)
		{
			mPECnt -= delay;
			PlusEffect.AddStarEffect(btnSpin.gameObject, 23.0f, "Prefabs/PlusEffect");
		}
	}

	public void ResumePowerup(string aSelectedPW, int aTime)
	{
		// Re-creates a running boost with its remaining time, capped at the boost's lifetime: 500
		// s left on a 300 s boost resumes at 300. Unlike OnPWSelected it does not check for a
		// running boost of the same type. Timers are unpaused at the end.
		if (mBoostsPanel == null)
		{
		    mBoostsPanel = TF_PWPanel.CreatePanels(gameObject, mBoostsRoot, false);
		}
		
		BoostInfo boost = DGame.GetBoost( aSelectedPW );
		if ( boost != null && boost.mType != BoostInfo.Type.Unknown )
		{
			HUDPWState newPW = new HUDPWState();
			newPW.mPW = aSelectedPW;
			newPW.mProgress = -1;
			newPW.mTimer = ( aTime < boost.mLifeTime ) ? aTime : boost.mLifeTime;
			newPW.mBaseTime = boost.mLifeTime;
			mPWState.Add( newPW );
			
			if ( mGoBoostFlyingLittle != null)
			{
				Destroy(mGoBoostFlyingLittle);
			}
			mGoBoostFlyingLittle = MyTools.AddChildPrefab(mInstance.gameObject, "Prefabs/BoostFlyingLittle");
    		mGoBoostFlyingLittle.name = "goBoostFlyingLittle";
			if (boost.mType == BoostInfo.Type.Coin)
			{
			    mGoBoostFlyingLittle.GetComponent<UISprite>().spriteName = "sky_coin_small";
				mGoBoostFlyingLittle.GetComponent<UISprite>().SetDimensions(50, 50);
			}
			else
			{
			    mGoBoostFlyingLittle.GetComponent<UISprite>().spriteName = "XPicon";
				mGoBoostFlyingLittle.GetComponent<UISprite>().SetDimensions(49, 37);
			}
			// The flying icon is moved to a scene marker if one exists; otherwise it stays where
			// the prefab put it.
			GameObject goEndPos = GameObject.Find("sprBoostFlyingLittleEndPos");
			if (goEndPos != null)
			{
				mGoBoostFlyingLittle.transform.position = goEndPos.transform.position;
			}
		}
		mIsPowerUpPause = false;
		mIsNeedBoostProgress = true;
	}
	
	int GetBaseDepth()
	{
		UISprite uis = mInstance.sprBackgroundBottom.GetComponent<UISprite>();
		return uis.depth;
	}
	
	public static void SetDepthRelative(GameObject aObj, int aRelDepth)
	{
		// Depth is 10 above the bottom background plus the offset: background depth 5 and offset 3
		// give 18. A label is preferred; otherwise a sprite is used, and an object with neither is
		// left alone.
		int depth = 10 + mInstance.GetBaseDepth() + aRelDepth;
		UILabel uil = aObj.GetComponent<UILabel>();
		if (uil != null)
		{
			uil.depth = depth;
		}
		else
		{
			UISprite uis = aObj.GetComponent<UISprite>();	
			if (uis != null)
			{
				uis.depth = depth;
			}
		}
	}

	public void SetDepthRelative(GameObject aObj, string aName, int aRelDepth)
	{
		// Finds the named child and applies the static overload to it.
		GameObject go = MyTools.FindObjectReq(aObj, aName);
		if (go != null)
		{
			SetDepthRelative(go, aRelDepth);
		}
	}

	public void OnPWPanelAtHome()
    {
        // Destroys the boosts panel once it has returned, so the next boosts click builds a new
        // one.
        if (mBoostsPanel != null)
        {
			Destroy(mBoostsPanel.gameObject);
			mBoostsPanel = null;
            mIsBoostTouchPossible = true;
        }
    }

    public void OnPWPanelAtTarget()
    {
        mIsBoostTouchPossible = true;
    }

    /// <summary>
    /// First running boost id of the given type, or null if none.
    /// </summary>
    public static string GetInProgressPowerup(BoostInfo.Type aType)
    {
        foreach (HUDPWState hpw in mPWState)
        {
            BoostInfo boost = DGame.GetBoost(hpw.mPW);
            if (boost != null && boost.mType == aType)
            {
                return hpw.mPW;
            }
        }

        return null;
    }

    public static bool IsPowerupInProgress(BoostInfo.Type aType)
    {
        foreach (HUDPWState hpw in mPWState)
        {
            BoostInfo boost = DGame.GetBoost(hpw.mPW);
            if (boost != null && boost.mType == aType)
            {
                return true;
            }
        }

        return false;
    }

    public static float GetPowerupProgress(BoostInfo.Type aType)
    {
        // Progress of the running boost of this type: 0 before its first update and 1 when there
        // is none, so UpdatePowerUp then shows an empty circle.
        foreach (HUDPWState hpw in mPWState)
        {
            BoostInfo boost = DGame.GetBoost(hpw.mPW);	// from db
            if (boost != null && boost.mType == aType)
            {
            	if (hpw.mProgress < 0)
            	{
	            	return 0.0f;
            	}
                return hpw.mProgress;
            }
        }

        return 1.0f;
    }
    
	private static HUDPWState StartPowerup(string aSelectedPW)
	{
		// Only coin boosts set the win multiplier. The timer starts at the full lifetime. Unknown
		// ids add nothing and return null.
		BoostInfo boost = DGame.GetBoost( aSelectedPW );
		if ( boost != null && boost.mType != BoostInfo.Type.Unknown )
		{
			if (boost.mType == BoostInfo.Type.Coin)
			{
				mActiveBoostMultiplier = boost.mMultiplier;
			}
			HUDPWState newPW = new HUDPWState();
			newPW.mPW = aSelectedPW;
			newPW.mProgress = -1;
			newPW.mTimer = boost.mLifeTime;
			newPW.mBaseTime = (int) newPW.mTimer;
			mPWState.Add( newPW );

			return newPW;
		}

		return null;
	}
    
   private static void StopPowerup(string aSelectedPW)
    {
		// The multiplier is cleared for any boost, not only coin ones. Returning right after the
		// removal keeps the foreach from reading the changed list.
		mActiveBoostMultiplier = 0;
        foreach (HUDPWState hpw in mPWState)
        {
            if (hpw.mPW == aSelectedPW)
            {
                mPWState.Remove(hpw);
                return;
            }
        }
    }

    public void OnPWSelected(string aBoostId)
    {
        BoostInfo boost = DGame.GetBoost(aBoostId);
		// A second boost of a running type is ignored. A new boost starts paused, and
		// StartBoostFirst releases it.
		if (boost != null && !IsPowerupInProgress(boost.mType))
		{
			StartPowerup(aBoostId);
	        mIsPowerUpPause = true;
	        mFirstPowerUp = true;
	        mBoostId = aBoostId;
		}
    }
    
    public void StartBoostFirst()
    {
    	// Runs only once after OnPWSelected: tells DGame the boost started and lets its timer run.
    	if (mFirstPowerUp)
    	{
            DGame.OnPowerUpStart(mBoostId);
    		mFirstPowerUp = false;
    		mIsPowerUpPause = false;
    	}
    }

	// called when skyClientMessageSetLastUsedBoost is called, that comes from BoostPanel
	public void PausePowerup(bool aPause)
	{
		// The existing comment above names the caller.
		mIsPowerUpPause = aPause;
	}
	
	private void CountCoinUiEndPosition()
	{
		Vector3 v = sprCredit.transform.localPosition;
		// The credit sprite's x comes from a screen-dependent pick between 315 and 415. The coin
		// target is near its left edge, scaled by the top anchor and placed 25 units below the top
		// of the window.
		v.x = SetCameraSize.CalculateScreenNumber(315.0f, 415.0f);
		sprCredit.transform.localPosition = v;
		
		mCoinUiEndPosition = new Vector3((sprCredit.transform.localPosition.x - sprCredit.width/2 + 25.0f) * AnchorTop.transform.localScale.x, GetWindowHeight()/2 - 25, 0);
	}
	
	public static BottomGui Create( GameObject aRootPanel, GameObject aReceiver, int aMinBetValue = 0 )
	{
		// The root must be stored before the prefab's setup runs, because SetStartValue converts
		// positions into it.
		mBottomGUIRoot = aRootPanel;

		GameObject bottomRoot = MyTools.AddChildPrefab( aRootPanel, "Prefabs/BottomPrefab" );
		
		BottomGui rv = bottomRoot.GetComponent<BottomGui>();
		rv.mReceiver = aReceiver;
		mInstance = rv;
		
		mInstance.SetStartValue();
		
		mInstance.mMinBetValue = aMinBetValue;		//- this should be passed in the setup request, to set the min bet screen
		// Runs again now that the minimum bet is known. The first run inside SetStartValue used a
		// minimum of 0.
		mInstance.SetMinBetIndex();
		
        InGameGui.Create();

		return rv;
	}
	
	private void SetMinBetIndex()
	{
		// First table bet at or above the minimum: with bets [10, 20, 50, 100] and minimum 30, the
		// index is 2. If no bet qualifies, the previous index stays, and the result is then
		// clamped to 0 through mMaxBetIndex.
		for (int i = 0; i < UserData.GetBetPerLinesForLevel(UserData.mUserLevel).Count; i++)
		{
			if (UserData.GetBetPerLinesForLevel(UserData.mUserLevel)[i] >= mMinBetValue)
			{
				mMinBetIndex = i;
				break;
			}
		}
		
		if (mMinBetIndex > mMaxBetIndex)
		{
			mMinBetIndex = mMaxBetIndex;
		}
		
		if (mMinBetIndex < 0)
		{
			mMinBetIndex = 0;
		}
	}
	
	public static int GetWindowWidth()
	{
		return mInstance.mWindowWidth;
	}
	
	public static int GetWindowHeight()
	{
		return mInstance.mWindowHeight;
	}
	
    public static float GetSprWinPlaceX()
    {
        // Scaled by the bottom anchor so callers get the position after SetAnchor's scaling.
        return mInstance.sprWin.transform.localPosition.x * mInstance.AnchorBottom.transform.localScale.x;
    }

	public static float GetSprTotalCurrencyPlaceX()
	{
		// Credit label x minus 100, scaled by the top anchor.
		return (mInstance.labCredits.transform.localPosition.x - 100.0f) * mInstance.AnchorTop.transform.localScale.x;
	}

	public static void SetWholeScreenButton( bool aIs )
	{
		// The full-screen button and the reel tap canvas are never active together.
		mInstance.btnWholeScreen.gameObject.SetActive(aIs);
		mInstance.btnSpinCanvas.gameObject.SetActive(!aIs);
	}
	
	public static void SetmProgressivJackpotValue(float aProgressivJackpotValue)
	{
		mInstance.mProgressivJackpotValue = aProgressivJackpotValue;
	}
	
	public static float GetmProgressivJackpotValue()
	{
		return mInstance.mProgressivJackpotValue;
	}
	
	public int GetStakeValue()
	{
		// Total stake of one spin, e.g. 20 lines at 50 is 1000.
		return mLinesValue * mBetValue;
	}
  
	public int GetLinesValue()
	{
		return mLinesValue;
	}
	
	public int GetBetValue()
	{
		return mBetValue;
	}
  
	public void SetCreditsValue(int aCreditValue)
	{
        mCreditValue = aCreditValue;
        labCredits.text = ChangeIntToStringWithCommas(mCreditValue);
        // A direct set cancels any running count-up, so the label stays on the new value.
        mIsCreditGrowing = false;
	}
	
	public void ShowWinValueForFreeSpin(int aWinValue, int aWinByPowerup = 0)
	{
		// A negative win shows as 0, without animation.
		if (aWinValue < 0)
		{
			mWinValue = 0;
		}
		else
		{
			mWinValue = aWinValue;
		}
		SetWinLabel(mWinValue, aWinByPowerup, false);
	}
    
    // bei powerups wird diese funktion zweimal aufgerufen
    // bei aWinByPowerup ist der Wert gleich, da wird die function zweimal angeschaut, und es wird des erste mal ignoriert
    public void AddCreditsValue(int aCreditValuePlus, bool isNow = false, int aWinByPowerup = 0)
    {
    	// isNow adds the amount and updates the label at once. Otherwise the label counts up in
    	// Update in steps of a twentieth (a win of 400 adds 20 per 0.1 s). A positive amount also
    	// sets the coin count and shows the win; zero or less puts the total bet back on the
    	// label.
    	mWinByPowerup = aWinByPowerup;
		// An open modal panel ends autospin so it does not keep spinning behind the panel.
		if (NetworkObserver.Instance != null && ContextResolver.Resolve<GUIManager>() != null && ContextResolver.Resolve<GUIManager>().TopMostModalPanel() != null && mIsAutoSpin)
		{
			AutoSpinStop(true);
		}
		
		if (isNow)
		{
			mCreditValue += aCreditValuePlus;
			labCredits.text = ChangeIntToStringWithCommas(mCreditValue);
		}
		else
		{
			mCreditStartValue = mCreditValue;
			mCreditPlusValue = aCreditValuePlus / 20;
			if (mCreditPlusValue < 1)
			{
				mCreditPlusValue = 1;
			}
			mIsCreditGrowing = true;
        	mCreditTime = 0.0f;
			mCreditValue += aCreditValuePlus;
			if (aCreditValuePlus < 0)
			{
				mWinValue = 0;
			}
			else
			{
				mWinValue = aCreditValuePlus;
			}
			if (aCreditValuePlus > 0)
			{
				SetCoinsWin(aCreditValuePlus);
				SetWinLabel(mWinValue, aWinByPowerup);
			}
			else
			{
				SetLabWinToTotalBet();
			}
		}
	}
	
	private void SetCoinsWin(int aCoin)
	{
		// One coin per 7 bets won: a win of 3500 at bet 50 gives 10 coins. Kept within 5 to 25.
		coinsNumber = (aCoin / (7 * mBetValue));
		if (coinsNumber < 5)
		{
			coinsNumber = 5;
		}
		if (coinsNumber > 25)
		{
			coinsNumber = 25;
		}
	}

	public void SetWinLabel(int aWinLabel, int aWinByPowerup = 0, bool aIsAnim = true)
	{
		labWin.color = myBottomFontColor1;
		// Shows WIN and, for positive animated values, counts up in WinLabelIncrease. Otherwise it
		// shows the win plus aWinByPowerup at once.
		mWinValue = aWinLabel;
		
        mIsTotalBetAndNotWin = false;
        labWinTitle.text = "WIN";
        if (mIsButtonWinAndTotalbetWithImage)
        {
        	labWinTitle.text = string.Empty;
        	sprWin.spriteName = "win";
        }
		if (aIsAnim && mWinValue > 0 )
		{
			StartCoroutine( WinLabelIncrease(mWinValue, aWinByPowerup));		
		}
		else
		{
        	labWin.text = string.Empty + ChangeIntToStringWithCommas(mWinValue + aWinByPowerup);
        	GetBetWinLabelPosition(labWin);
		}
	}
    
    private IEnumerator WinLabelIncrease(int aCoinEnd, int aWinByPowerup = 0)
	{
		int aCoin = 0;
		// Counts up in tenths, 0.1 s each: 1000 goes 100, 200, up to 1000 in about 1 s. The final
		// overshoot is replaced by the exact value.
		int aPlus = (int)(aCoinEnd / 10.0f);
		if (aPlus < 1)
		{
			aPlus = 1;
		}
        while (aCoin < aCoinEnd)
        {
			aCoin += aPlus;
			if (!mIsTotalBetAndNotWin)
			{
        		labWin.text = string.Empty + ChangeIntToStringWithCommas(aCoin);
				if (aCoin > aCoinEnd)
				{
        			labWin.text = string.Empty + ChangeIntToStringWithCommas(aCoinEnd);
				}
        		GetBetWinLabelPosition(labWin);
	    	}
			yield return new WaitForSeconds(0.1f);
        }
		
		yield return new WaitForSeconds(0.1f);
		if (!mIsTotalBetAndNotWin)
		{
			int myPowerUp = aWinByPowerup;
			// With a coin boost active and no explicit bonus, the bonus is computed here. For
			// treasure and hansel after a mini-game the amount already includes it, so it is
			// divided back out first: 1200 at 20% becomes 1000 plus a 200 bonus.
			if (mActiveBoostMultiplier > 0 && myPowerUp <= 0)
			{
				if ( InGameGui.mInstance.mMyActualState == InGameGui.MyActualState.MiniGameEnd)
				{
					if (DGame.mGameID == "treasure" || DGame.mGameID == "hansel")
					{
						aCoinEnd = (int) (aCoinEnd / (1.0f + (mActiveBoostMultiplier/100.0f)));
					}
				}
      			myPowerUp = (int)(aCoinEnd * (mActiveBoostMultiplier/100.0f));
      		}
      		labWin.text = string.Empty + ChangeIntToStringWithCommas(aCoinEnd);
			GetBetWinLabelPosition(labWin);
			// Shows "+20%" for 1.1 s and then the total. Each step re-checks the flag, so a bet
			// change in between wins.
			if (myPowerUp > 0)
			{	
				float multipli = mActiveBoostMultiplier;
				yield return new WaitForSeconds(0.1f);
				if (!mIsTotalBetAndNotWin)
				{
		    		labWin.text = "+" + multipli+ "%";
					GetBetWinLabelPosition(labWin);
					yield return new WaitForSeconds(1.1f);
					if (!mIsTotalBetAndNotWin)
					{
      					labWin.text = string.Empty + ChangeIntToStringWithCommas(aCoinEnd + myPowerUp);
						GetBetWinLabelPosition(labWin);
					}
				}
			}
		}
	}
	
	public void CheckBalance(long aBalance, long aDelta)
	{ 
	}
  
	public void TriggerCoinAnimation()
	{
		// Coins start above the win sprite, 35 units up from the bottom edge, and fly to the
		// credit sprite. cats uses layer 130.
		Vector3 in_posStart = new Vector3( GetSprWinPlaceX(), -( GetWindowHeight() / 2 - 35 ), 0.0f );
		Vector3 in_posEnd = mCoinUiEndPosition;
		
		int layer = 0;
		if (DGame.mGameID == "cats")
		{
			layer = 130;
		}
		
		// Falls back to 10 coins if the count was cleared while a win exists. Only the first coin
		// is flagged.
		if (coinsNumber <= 0 && mWinValue > 0)
		{
			coinsNumber = 10;
		}
		for( int i = 0; i < coinsNumber; ++i )
		{
			StartCoroutine( CoinAnimation.CoinCreate( gameObject, in_posStart, in_posEnd, layer, i, i == 0 ? true : false ) );
		}
		
		StartCoroutine(WinSpinCanvas(mWinValue));
	}
	
	IEnumerator WinSpinCanvas(int aCoinEnd)
	{
		GameObject goSpinCanvasWin = null;
		if (aCoinEnd > 0)
		{
			// A win popup over the reel canvas. The boost bonus is computed as in WinLabelIncrease
			// and is dropped at the end of free spins.
			int myPowerUp = mWinByPowerup;
			if (mActiveBoostMultiplier > 0 && myPowerUp <= 0)
			{
				if ( InGameGui.mInstance.mMyActualState == InGameGui.MyActualState.MiniGameEnd)
				{
					if (DGame.mGameID == "treasure" || DGame.mGameID == "hansel")
					{
						aCoinEnd = (int) (aCoinEnd / (1.0f + (mActiveBoostMultiplier/100.0f)));
					}
				}
      			myPowerUp = (int)(aCoinEnd * (mActiveBoostMultiplier/100.0f));
      		}
      		
			goSpinCanvasWin = MyTools.AddChildPrefab(gameObject, "Prefabs/SpinCanvasWinLabel");
	        goSpinCanvasWin.GetComponent<UILabel>().text = string.Empty + ChangeIntToStringWithCommas(aCoinEnd);
			Vector3 posAll = mSpinCanvasPos;
			posAll.x += 15.0f;
			goSpinCanvasWin.transform.localPosition = posAll;
			goSpinCanvasWin.transform.localScale = Vector3.zero;

	       	GameObject goSprCoin;
			goSprCoin = MyTools.FindObjectReq(goSpinCanvasWin, "sprCoin");
			Vector3 pos = Vector3.zero;
			pos.x = -(goSpinCanvasWin.GetComponent<UILabel>().width/2) - 30.0f;
			pos.y = 2.0f;
			goSprCoin.transform.localPosition = pos;
			
			if ( InGameGui.mInstance.mMyActualState == InGameGui.MyActualState.FreeSpinEnd)
			{
				myPowerUp = 0;
			}
			if (myPowerUp > 0)
			{
				float mScale = 1.0f;
				iTween.ScaleTo (goSpinCanvasWin, iTween.Hash(
					"x", mScale, 
					"y", mScale, 
					"z", mScale, 
					"time", 0.4f,
					"easetype", iTween.EaseType.easeInOutSine, 
					"islocal", true,
					"delay", 0.0f
				)); 	
			
				// One sparkle per 6 bets won, within 6 to 30: 3000 at bet 50 gives 10 sparkles,
				// 0.1 s apart. Their radius grows by 2 for each digit of the win.
				int coinsNumb = aCoinEnd / (6 * mBetValue);
				if (coinsNumb < 6)
				{
					coinsNumb = 6;
				}
				if (coinsNumb > 30)
				{
					coinsNumb = 30;
				}
				
				for (int i = 0; i < coinsNumb; i++)
				{
					if (goSpinCanvasWin != null)
					{	
						PlusEffect.AddStarEffect(goSpinCanvasWin, UnityEngine.Random.Range(65.0f, 80.0f) + ((string.Empty + aCoinEnd).Length * 2), "Prefabs/CoinsSpritePrefabSmall");
					}
					yield return new WaitForSeconds(1.0f / coinsNumb);
				}
				// With a bonus, the popup shows the base win and shrinks, shows the total at scale
				// 1.6 for a second, shrinks again, and is destroyed a second later.
				yield return new WaitForSeconds(0.2f);

				mScale = 0.0f;
				iTween.ScaleTo (goSpinCanvasWin, iTween.Hash(
					"x", mScale, 
					"y", mScale, 
					"z", mScale, 
					"time", 0.2f,
					"easetype", iTween.EaseType.easeInOutSine, 
					"islocal", true
				)); 
				yield return new WaitForSeconds(0.2f);

				Sfx.PlaySfx("Win_Bonus");
				Sfx.PlaySfx("Win_Bonus");
				
				goSpinCanvasWin.GetComponent<UILabel>().text = string.Empty + ChangeIntToStringWithCommas(aCoinEnd + myPowerUp);
				mScale = 1.6f;
				iTween.ScaleTo (goSpinCanvasWin, iTween.Hash(
					"x", mScale, 
					"y", mScale, 
					"z", mScale, 
					"time", 0.2f,
					"easetype", iTween.EaseType.easeInOutSine, 
					"islocal", true
				)); 
				yield return new WaitForSeconds(1.0f);
				
				mScale = 0.0f;
				iTween.ScaleTo (goSpinCanvasWin, iTween.Hash(
					"x", mScale, 
					"y", mScale, 
					"z", mScale, 
					"time", 0.2f,
					"easetype", iTween.EaseType.easeInOutSine, 
					"islocal", true
				)); 
				Destroy(goSpinCanvasWin, 1.0f);
			}
			else
			{
				// Without a bonus it grows to 1.4, shrinks after 1.5 s and is destroyed after 5 s;
				// the sparkle loop checks that it still exists.
				float mScale = 1.4f;
				iTween.ScaleTo (goSpinCanvasWin, iTween.Hash(
					"x", mScale, 
					"y", mScale, 
					"z", mScale, 
					"time", 0.4f,
					"easetype", iTween.EaseType.easeInOutSine, 
					"islocal", true,
					"delay", 0.0f
				)); 
				
				mScale = 0.0f;
				iTween.ScaleTo (goSpinCanvasWin, iTween.Hash(
					"x", mScale, 
					"y", mScale, 
					"z", mScale, 
					"time", 0.2f,
					"easetype", iTween.EaseType.easeInOutSine, 
					"islocal", true,
					"delay", 1.5f
				)); 
				Destroy(goSpinCanvasWin, 5.0f);
				
				int coinsNumb = aCoinEnd / (6 * mBetValue);
				if (coinsNumb < 6)
				{
					coinsNumb = 6;
				}
				if (coinsNumb > 30)
				{
					coinsNumb = 30;
				}
				
				for (int i = 0; i < coinsNumb; i++)
				{
					if (goSpinCanvasWin != null)
					{	
						PlusEffect.AddStarEffect(goSpinCanvasWin, UnityEngine.Random.Range(65.0f, 80.0f) + ((string.Empty + aCoinEnd).Length * 2), "Prefabs/CoinsSpritePrefabSmall");
					}
					yield return new WaitForSeconds(1.0f / coinsNumb);
				}
			}
		}
		
		
		yield return new WaitForEndOfFrame();
	}
    
    private IEnumerator CoinParticleEffect(int coinsNumber)
    {
    	// One star burst per 5 coins plus one, e.g. 12 coins give 3, each placed relative to the
    	// camera's start position and removed after 5 s.
    	int mNumb = coinsNumber / 5 + 1;
    	GameObject[] goP = new GameObject[mNumb];
    	for (int i = 0; i < mNumb; i++)
    	{
			goP[i] = MyTools.AddChildPrefab(DGame.GetMyMainCamera().gameObject, "GoldStars");
			goP[i].transform.localPosition = new Vector3(-0.4f - mCameraOriginPosition.x, -1.1f - mCameraOriginPosition.y, -16.5f - mCameraOriginPosition.z);
			Destroy(goP[i], 5.0f);
			
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.2f));
		}
    }
    
	private void SetBottomGuiInactive()
	{
		// Dims the spin area and disables every bet, lines, boost and spin collider. Each caller
		// switches back on the spin colliders its state allows.
		sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
        btnSpin.GetComponent<Collider>().enabled = false;
        btnMaxBet.GetComponent<Collider>().enabled = false;
        btnBet.GetComponent<Collider>().enabled = false;
        btnBetLeft.GetComponent<Collider>().enabled = false;
        btnBetRight.GetComponent<Collider>().enabled = false;
        btnLines.GetComponent<Collider>().enabled = false;
        btnLinesLeft.GetComponent<Collider>().enabled = false;
        btnLinesRight.GetComponent<Collider>().enabled = false;
        btnBoosts.GetComponent<Collider>().enabled = false;
        
		labFreeSpinFreeText.text = string.Empty;
		sprHolForAutospin.gameObject.SetActive(false);
	}
	
	// 0 is Normal
	// 1 is InSpin
	// 2 is MiniGame
	// 3 is FreeSpinFirst
	// 4 is FreeSpin
	// 5 is AutoSpin
	
	private IEnumerator  SetHudBgInactiveFolseWhenNormal()
	{
		// Waits until the end of the frame and hides the dimmer only if the state is still Normal,
		// so a state change in the same frame keeps it.
		yield return new WaitForEndOfFrame();
        if (mSpinState == 0)
			sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);		
	}
	
    public void SetHudState(SpinState aSpinState)
    {
        // The bet and lines buttons stay without colliders whatever the new state.
        btnBet.GetComponent<Collider>().enabled = false;
        btnLines.GetComponent<Collider>().enabled = false;

        // Normal and InSpin requests are ignored during free spins; SetFreeSpinCount ends free
        // spins by setting mSpinState first.
        if ( aSpinState == SpinState.Normal || aSpinState == SpinState.InSpin )
        {
    		if ( mSpinState == SpinState.FreeSpin || mSpinState == SpinState.FreeSpinFirst )
    		{
    			return;
    		}
        }
		
		// From AutoSpin only a mini-game may interrupt. Any other request, e.g. InSpin, is turned
		// back into AutoSpin.
		if ( mSpinState == SpinState.AutoSpin && aSpinState == SpinState.MiniGame )
		{
			mSpinState = aSpinState;
		}
		
		if ( mSpinState == SpinState.AutoSpin )		// older state is AutoSpin
		{
			aSpinState = SpinState.AutoSpin;
		}
		
		//- after a bonus we go back to autospin
		if ( mSpinState == SpinState.MiniGame && aSpinState == SpinState.Normal && mIsAutoSpin && !mIsFreeSpinBeforeMiniGame )
		{
				// Back from a mini-game while autospinning and not in free spins, autospin resumes
				// at once and the rest of the setup is skipped.
				mSpinState = SpinState.AutoSpin;
				sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);		//- was not in AUTOSPIN
				mReceiver.SendMessage("OnSpinButtonAutoSpin", mIsAutoSpin, SendMessageOptions.DontRequireReceiver);
        		return;
		}
		
		// A Normal request after a mini-game won during free spins becomes FreeSpinFirst, re-shows
		// the free spin button with blinking and restarts the game's free-spin effects.
		if (aSpinState == SpinState.Normal )		//- return from MiniGame
		{
			if (mIsFreeSpinBeforeMiniGame)
			{
				DGame.SetFreeSpinButtonActive(true);
				aSpinState = SpinState.FreeSpinFirst;
				FreeSpinButtonBlinkStart();
				if (DGame.mGameID == "cats")
				{
					CatBigWin.KonfettiInOut(true);
				}
				else if (DGame.mGameID == "coctail")
				{
					CoctailBigWin.DrinkGeneratorInOut(true);
				}
				else if ( DGame.mGameID == "amazonia" )
				{
					if (CameraAnimation.mIsMonkeysNeedsDisappear)
					{
						CameraAnimation.mInstance.StartMonkey();
					}
				}
				mIsFreeSpinBeforeMiniGame = false;
			}
		}
			
		
		// Entering a mini-game from free spins is remembered so the Normal request that follows
		// returns to free spins.
		if ( mSpinState == SpinState.FreeSpinFirst || mSpinState == SpinState.FreeSpin )
		{
			if ( aSpinState == SpinState.MiniGame )
			{
				mIsFreeSpinBeforeMiniGame = true;
			}
		}
		
		mSpinState = aSpinState;
								
		// Normal turns on every control except the bet and lines buttons and resets the spin
		// button to white. The dimmer is cleared one frame later.
		if ( mSpinState == SpinState.Normal )
		{
			StartCoroutine(SetHudBgInactiveFolseWhenNormal());
			
			btnSpin.GetComponent<Collider>().enabled = true;
			btnSpinCanvas.GetComponent<Collider>().enabled = true;
        	btnMaxBet.GetComponent<Collider>().enabled = true;
	        btnBetLeft.GetComponent<Collider>().enabled = true;
 			btnBetRight.GetComponent<Collider>().enabled = true;
 	       	btnLinesLeft.GetComponent<Collider>().enabled = true;
 	   	    btnLinesRight.GetComponent<Collider>().enabled = true;
      	    btnBoosts.GetComponent<Collider>().enabled = true;
        	btnInfo.GetComponent<Collider>().enabled = true;
        	btnMenu.GetComponent<Collider>().enabled = true;
        	btnBuyChips.GetComponent<Collider>().enabled = true;
        	btnBack.GetComponent<Collider>().enabled = true;
			
            btnSpin.normalSprite = "spin_n";
            btnSpin.hoverSprite = "spin_n";
            btnSpin.pressedSprite = "spin_h";
            btnSpin.defaultColor = Color.white;
            btnSpin.hover = Color.white;
            btnSpin.pressed = Color.white;
            if (btnSpin.isActiveAndEnabled)
            {
            	btnSpin.GetComponentInChildren<UISprite>().color = Color.white;
            }
            
            // Below 2 the autospin hint stays visible; after SetAutoSpinText or two spins it is
            // hidden.
            if (beforeFirstSpinForAutoSpin < 2)
            {
            	labFreeSpinFreeText.text = string.Empty;
				sprHolForAutospin.gameObject.SetActive(true);
            }
            else
            {
				labFreeSpinFreeText.text = string.Empty;
				sprHolForAutospin.gameObject.SetActive(false);
			}
			sprFreeSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
		else if (mSpinState == SpinState.InSpin)
		{
			// Counts spins for the hint above; only the spin button and the reel tap canvas stay
			// active.
			beforeFirstSpinForAutoSpin++;
			sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			SetBottomGuiInactive();
			
			btnSpin.GetComponent<Collider>().enabled = true;
			btnSpinCanvas.GetComponent<Collider>().enabled = true;
		}
		else if (mSpinState == SpinState.MiniGame)
		{
			// Saves whether autospin was running so AfterMiniGameCheckAutoSpin can resume it.
			mIsAutoSpinBeforeMiniGame = mIsAutoSpin;
			sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			SetBottomGuiInactive();
			
			if (DGame.mGameID == "amazonia")
			{
				CameraAnimation.mIsMonkeysNeedsDisappear = true;
			}
		}
		else if (mSpinState == SpinState.FreeSpinFirst)
		{
			SetBottomGuiInactive();
			btnSpin.GetComponent<Collider>().enabled = true;
			btnSpinCanvas.GetComponent<Collider>().enabled = true;
			// Keeps the first saved value if it is already set. Autospin is paused for free spins
			// and the receiver is told.
			if (!mIsAutoSpinBeforeFreeSpin)
			{
				mIsAutoSpinBeforeFreeSpin = mIsAutoSpin;
			}
			mIsAutoSpin = false;
            mReceiver.SendMessage("OnSpinButtonAutoSpin", mIsAutoSpin, SendMessageOptions.DontRequireReceiver);
		}
		else if (mSpinState == SpinState.FreeSpin)
		{
			SetBottomGuiInactive();

			// During running free spins only the reel tap canvas stays active.
			btnSpinCanvas.GetComponent<Collider>().enabled = true;
		}
		else if (mSpinState == SpinState.AutoSpin)
		{
			SetBottomGuiInactive();

			// Autospin hides the hint, keeps spin and canvas active so a tap can stop it, and
			// shows the autospin marker.
			sprHolForAutospin.gameObject.SetActive(false);
			
			btnSpin.GetComponent<Collider>().enabled = true;
			btnSpinCanvas.GetComponent<Collider>().enabled = true;
            sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}

		SetBoostSpot();

		btnBet.GetComponent<Collider>().enabled = false;
		btnLines.GetComponent<Collider>().enabled = false;
    }
    
    public void SetFreeSpinCount(int count)
	{
		// The win label shows the free-spin total, in the special color once it is positive.
		SetWinLabel(DGame.mInstance.mFreeSpinWon, 0, false);
		if (DGame.mInstance.mFreeSpinWon > 0)
		{
			labWin.color = mBottomWinAllFreeColor;
		}
	
   		sprAutoSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		sprHolForAutospin.gameObject.SetActive(false);
		FreeSpinButtonBlinkEnd();
		// count of 0 or more shows the counter. Below 2 the game's free-spin effects wind down;
		// below 0 free spins have ended.
		if (count >= 0)
		{
			labFreeSpinCount.text = string.Empty + count;
      		sprFreeSpin.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			if (count < 2)
			{
				if (DGame.mGameID == "amazonia")
				{
					CameraAnimation.mIsMonkeysNeedsDisappear = true;
				}
				else if (DGame.mGameID == "cats")
				{
					CatBigWin.KonfettiInOut(false);
				}
			}
		}
		else
		{
			labFreeSpinCount.text = string.Empty;
			labFreeSpinFreeText.text = string.Empty;
      		sprFreeSpin.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
      		mPrevFreeSpinCount = 9999;
      		mIsFreeSpinBeforeMiniGame = false;
		}
      	// At the end of free spins the state is reset to Normal first, so SetHudState accepts the
      	// request; autospin resumes if it was on.
      	if (count <= -1)
      	{
      		if (mIsAutoSpin)
      		{
				mSpinState = SpinState.Normal;
				SetHudState(SpinState.AutoSpin);
				mReceiver.SendMessage("OnSpinButtonAutoSpin", mIsAutoSpin, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
      			mSpinState = SpinState.Normal;
				SetHudState(SpinState.Normal);
			}
      	}
      	else if (mSpinState != SpinState.FreeSpinFirst && mSpinState != SpinState.FreeSpin)
      	{
      		mSpinState = SpinState.FreeSpinFirst;
			SetHudState(SpinState.FreeSpinFirst);
			mPrevFreeSpinCount = count;
			if (DGame.mGameID == "cats")
			{
				CatBigWin.KonfettiInOut(true);
			}
			else if (DGame.mGameID == "coctail")
			{
				CoctailBigWin.DrinkGeneratorInOut(true);
			}
      	}
      	else if (mSpinState == SpinState.FreeSpinFirst)
      	{
      		mSpinState = SpinState.FreeSpin;
			SetHudState(SpinState.FreeSpin);
      	}
      	
      	
      	// when bonusgame is won during FreeSpin
      	if (mSpinState == SpinState.FreeSpin)
      	{
			// Extra spins won: from 9 to 13 during FreeSpin returns to FreeSpinFirst with
			// blinking.
			if (mPrevFreeSpinCount < count)
			{
				mSpinState = SpinState.FreeSpinFirst;
				SetHudState(SpinState.FreeSpinFirst);
				FreeSpinButtonBlinkStart();		//- first free spin when we won the bonus game, ok
			}
		}
		// Stored for the next call's comparison.
		mPrevFreeSpinCount = count;
	}

	public static void FreeSpinButtonBlinkStart()
	{
		// Blinking starts only when not autospinning, or during a mini-game, and begins in phase
		// 2.
		if (mInstance.mIsAutoSpin == false || (mInstance.mSpinState == SpinState.MiniGame && mInstance.mIsAutoSpin))
		{
			mInstance.mIsFreeSpinButtonBlink = 2;
			mInstance.mFreeSpinCnt = 0.0f;
		}
	}

	private static void FreeSpinButtonBlinkEnd()
	{
		// Only an active blink is sent to phase 10; an idle button stays at 0.
		if (mInstance.mIsFreeSpinButtonBlink == 1 || mInstance.mIsFreeSpinButtonBlink == 2)
		{
			mInstance.mIsFreeSpinButtonBlink = 10;
		}
	}
}
