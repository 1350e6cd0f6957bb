/*
 * Runs a slot-machine scene as a Unity component. Awake picks a networked server when
 * NetworkObserver.Instance exists and a LocalServer otherwise, then builds the payline display and
 * bottom HUD. Update drives a GameState machine: a spin request waits for SpinResponse,
 * SpinResponse stores the symbol matrix and schedules staggered reel stops, and once all reels are
 * idle DoWinings steps through WinPhase values for scatters, bonus, jackpot, multiplier and
 * cascade. Outside callbacks such as OnShowAllWindone, DoneJackpotWinAnim and EndBonus move those
 * phases on. The live instance is published in static mInstance. Balance changes go through
 * FlushBankUpdates so coin animations can play first.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.Slots;
using Melnomex.Client.Core.Events;
using Melnomex.API;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Client.Core.RTP.ServiceHandlers;
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Slots.Results;
using Melnomex.Client.Core;
using Melnomex.Server.API.OWSlots;

/// <summary>
/// The virtual methods with empty bodies are hooks that derived game classes override. Symbol
/// matrices here are row-major with mReels.Count columns, so cell i is reel i % mReels.Count and
/// row i / mReels.Count.
/// </summary>
public class DGame : MonoBehaviour
{
	/// <summary>
	/// Top-level state switched on in Update; WaitForSpinPress only polls auto spin,
	/// SpiningWaitForServer runs the timeout, SpiningWaitReelsStop polls the reels, and ShowWinings
	/// runs DoWinings.
	/// </summary>
	public enum GameState {
		WaitForSpinPress = 0,
		SpiningWaitForServer = 1,
		SpiningWaitReelsStop = 2,
		ShowWinings = 3,
	}

	/// <summary>
	/// Sub-state stepped by DoWinings while mGameState is ShowWinings. CanSpin also reads it and
	/// allows a spin only in Wait, with EndEnvironmentAnim and EndScatterShow counted as Wait.
	/// DoWinings does no work for StartMultiplier and has no case for JackpotAnim, so outside calls
	/// move on from those two (DoneJackpotWinAnim sets EndJackpot).
	/// </summary>
	public enum WinPhase {
		Start = 0,
		Process = 1,
		Wait = 2,
		EndEnvironmentAnim = 3,
		StartScatters = 4,
		ScatterTileAnim = 5,
		EndScatterShow = 6,
		PrepareBonus = 7,
		StartBonus = 8,
		EndBonus = 9,
		PrepareJackpot = 10,
		StartJackpot = 11,
		JackpotAnim = 12,
		EndJackpot = 13,
		FadeOutMega = 14,
		PrepareMultiplier = 15,
		StartMultiplier = 16,
		DoMultiplier = 17,
		DoneMultiplier = 18,
		DoCascade = 19,
	}

	/// <summary>
	/// Game id compared against fixed names to choose the payline prefab, its placement and some
	/// per-game behaviour; set outside this class before Awake runs.
	/// </summary>
	public static String mGameID;
	
	public GameObject GUIRoot;
	public GameObject PayLineRoot;
	public GameObject PayLineRoot3D;
	public string PayLinePrefabName;
	public Vector3 PayLinePrefabPos;
	public GameObject CanvasTopLeft;
	public GameObject CanvasBottomRight;
	/// <summary>
	/// World-space and NGUI-space corners of the reel canvas, refreshed by
	/// SetCanvasTopLeftBottomRight and used by GetTileCenter.
	/// </summary>
	public static Vector3 mCanvasNGUITopLeft;
	public static Vector3 mCanvasNGUIBottomRight;
	public static Vector3 mCanvasTopLeft;
	public static Vector3 mCanvasBottomRight;

	/// <summary>
	/// Frame-time score kept in the range -100..100 by Update: it falls on slow frames, rises on
	/// fast ones and decays toward zero otherwise.
	/// </summary>
	public static int mFrameRateCheck;


	public List<Reel> mReels = new List<Reel>();
	
	public GameObject LightForShadow;
	public static bool mIsProgressiveJackpot = true;
	/// <summary>
	/// Static boost table shared by every instance; GetBoost and SetBoostCount search it linearly
	/// by id.
	/// </summary>
	public static List<BoostInfo> mBoostInfo = new List<BoostInfo>();
	/// <summary>
	/// Set in Awake and cleared in GameDestroy; the static helpers below do nothing, or return a
	/// default, while it is null.
	/// </summary>
	public static DGame mInstance = null;
	public static bool mShadowOn = false;
	public Server mServer;
	/// <summary>
	/// Index of the first reel whose stop is held back for anticipation, or -1 for none.
	/// SpinResponse sets it only while it is still negative, so Start_Spin resets it before each
	/// request.
	/// </summary>
	private int mScatterDelayReelIndex = -1;
	/// <summary>
	/// Bit flags built in SpinResponse: 0x01 scatter, 0x02 bonus, 0x04 jackpot, 0x08 win class 3,
	/// 0x10 multi. ReelStopped and StopSpin compare the whole value, so a mixed set of flags
	/// matches neither 2 nor 4.
	/// </summary>
	private int mScatterDelayType = -1;
	public string PaylineEffect = string.Empty;
	public float PaylineEffectSpeed = 1f;

	private int mSpinCntr = 0;

	public List<Wining> mWinnings = new List<Wining>();
	private SpinInfo mSpinInfo;
	
	public float mAllWin;
	
	public bool mNeedBigWin;
	
	/// <summary>
	/// Balance and delta reported after the spin, handed to BottomGui.CheckBalance in DoBank and
	/// AddFreeSpinWon when a networked server is in use.
	/// </summary>
	private long mAfterSpinBalance;
	private long mAfterSpinDelta;

	/// <summary>
	/// Weighted pool for GetRandomMaterialIndex: each symbol whose first pay value is zero gets one
	/// entry, each paying symbol gets seven.
	/// </summary>
	private List<int> mRandomSymbolIndex = new List<int> ();

	/// <summary>
	/// Seconds spent waiting for the spin response; reset in Start_Spin and read by DoCheckTimeOut.
	/// </summary>
	private float mCheckTime;

	public bool mJPDialogOn;

	public static GameObject mPayLineRoot;
	public PayLineMan mPayLineMan;
	
	/// <summary>
	/// True from Start until the networked server reports a spin history; Update then restores
	/// powerups and any free spins still pending.
	/// </summary>
	private bool mWaitForSlotInit;

	private static bool BaseSfxLoaded = false;

	private bool mHandleQuestCompletePanel;
	private bool mWasJackpot;

	public float mLastPowerupMultiplier;
	public OverlayReelSix mOverlayReelSix;
	public bool mNeedToStartDelayedBonusGame;
	public bool mIsCascadeMode;
	public List<CollapseInfo> mCollapseInfo;
	public bool mStopTrailAtLastWinner;
	/// <summary>
	/// Set while a delayed bank flush waits for its coin animation. Clearing it, as
	/// DoRequestSpinButtonPressed does, stops FlushBankUpdatesWithDelay from flushing a second
	/// time.
	/// </summary>
	private bool mNeedToWaitForCoinAnimation;
	/// <summary>
	/// -1 means no anticipation is planned, a reel index means anticipation starts when that reel
	/// stops, and -100 means anticipation is running.
	/// </summary>
	private int mAnticipationStartReelNdx;
	private int mAnticipationSfxHandler;
	public GameObject AnticipationEffect4;
	public GameObject AnticipationEffect5;
	private bool mInFreeSpin;
	/// <summary>
	/// Extra winnings collected by AddItToEndFreeSpin during a free-spin run and added to
	/// mFreeSpinWon by DoneFreeSpin.
	/// </summary>
	private int mAddItToEndFreeSpin;
	/// <summary>
	/// Effect prefab per symbol id, registered by AddEffect2Symbol.
	/// </summary>
	private Dictionary<int, EffectInfo> mEffectInfo;
	/// <summary>
	/// Pending and playing symbol effects, advanced each frame in Update.
	/// </summary>
	private List<EffectPlayerInfo> mEffectPlayerInfo;
	/// <summary>
	/// Symbol matrix of the current spin; Start_Spin sets it to null until SpinResponse fills it.
	/// </summary>
	public int[] mWinMtx;
	public GameState mGameState;
	public WinPhase mWinPhase;
	/// <summary>
	/// Seconds spent in EndEnvironmentAnim.
	/// </summary>
	private float mWinCnt;
	/// <summary>
	/// Countdown in seconds for EndJackpot, set to 6 by DoneJackpotWinAnim.
	/// </summary>
	private float mJackpotCnt;
	public BottomGui mBottomGUI;
	/// <summary>
	/// Index in mWinnings of the scatter winning, or -1; the bonus, jackpot and multiplier indexes
	/// below work the same way.
	/// </summary>
	public int mScatterNdx;
	public int mBonusNdx;
	private int mJackpotNdx;
	public int mMultiplierNdx;
	private float mScatterTime;
	/// <summary>
	/// Free spins left. -1 means not in free spins, and DecrementFreeSpin turns 0 into -1, so the
	/// run ends one decrement after the last spin.
	/// </summary>
	public int mFreeSpinCount;
	public bool mFreeSpinButtonActive;
	public int mFreeSpinWon;
	private bool mAutoSpinOnOff;
	[HideInInspector]
	public UIAtlas mAtlas;
	public bool mIgnoreSpinButton;
	public bool mNeedFrame;
	/// <summary>
	/// Timer for removing compound tiles. 0 is idle; Start_Spin seeds it with a tiny positive value
	/// and Update removes them 0.75 s later.
	/// </summary>
	private float mNeedToRemoveAllCompound;
	/// <summary>
	/// 0 idle, 1 a force-stop was requested during a spin, 2 it has been applied; Start_Spin resets
	/// it to 0.
	/// </summary>
	private int mForceSpiningReels;
	public bool mNeedToCancelFadeAll;
	/// <summary>
	/// Handle of the running flush coroutine; FlushBankUpdates starts no second one while it is
	/// set.
	/// </summary>
	private IEnumerator mFlushBankCoroutine;
	private ParticleSystem mAV4;
	private ParticleSystem mAV5;
	/// <summary>
	/// When true, the next FlushBankUpdatesWithDelay plays the coin animation and waits 1.2 s
	/// instead of 0.6 s.
	/// </summary>
	private bool isNeedTriggerAddCoinAnimation;

	/// <summary>
	/// Returns the first boost with the given id, or null when none matches.
	/// </summary>
	public static BoostInfo GetBoost(String aBoostId) {
		for (int q = 0; q < mBoostInfo.Count; q++) {
			if (mBoostInfo[q].mId == aBoostId) {
				return mBoostInfo[q];
			}
		}

		return null;
	}

	/// <summary>
	/// True for the local server. Otherwise true only when AppManager resolves and its configured
	/// server name contains a fixed substring; false when AppManager cannot be resolved.
	/// </summary>
	public static bool IsCheatEnabled() {
		if (IsLocalServer())
			return true;

		if (ContextResolver.Resolve<AppManager>() != null) {
			if (ContextResolver.Resolve<AppManager>().Config.Server.Contains("accept03"))
				return true;
			else
				return false;
		} else
			return false;
	}

	/// <summary>
	/// In the editor an empty table is first seeded with sample boosts, each with a count of 2, so
	/// this returns true there. Otherwise it is true when any boost has a positive count.
	/// </summary>
	public static bool IsAnyBoost() {
		if (Application.isEditor && mBoostInfo.Count < 1) {
			AddBoostInfo("sky:pup-cb-10-20s", 2);
			AddBoostInfo("sky:pup-cb-25-20s", 2);
			AddBoostInfo("sky:pup-cb-50-20s", 2);
			AddBoostInfo("sky:pup-cb-100-20s", 2);
			AddBoostInfo("sky:pup-cb-50-10s", 2);
			AddBoostInfo("sky:pup-cb-100-10s", 2);
			AddBoostInfo("sky:pup-cb-200-10s", 2);
			AddBoostInfo("sky:pup-xpb-10-20s", 2);
			AddBoostInfo("sky:pup-xpb-25-20s", 2);
			AddBoostInfo("sky:pup-xpb-50-20s", 2);
			AddBoostInfo("sky:pup-xpb-100-20s", 2);
		}

		for (int q = 0; q < mBoostInfo.Count; q++) {
			if (mBoostInfo[q].mCount > 0) {
				return true;
			}
		}
		
		return false;
	}

	public static void OnPowerUpStart(String aPowerupId) {
		if (mInstance != null) {
			mInstance.mServer.OnPowerupStart(aPowerupId);
		}
	}

	public static void OnPowerUpEnd(int aIndex) {
	}
	
	/// <summary>
	/// Flushes pending bank updates and events through the server before clearing the static
	/// references, because after mInstance is null the static helpers no longer reach this object.
	/// </summary>
	public void GameDestroy()
	{
		mServer.FlushBankUpdates();
		mServer.FlushEvents();
		TutorialManagerPrinotor.TutorialOnDestroy ();
		mAtlas = null;
		mBottomGUI = null;
		mPayLineRoot = null;
		mInstance = null;

		if (mWasJackpot) {
			Sfx.RemoveSfx("Jackpot");
		}

		mOverlayReelSix = null;
		SlotZoom.Destroy ();
	}

	private Camera mMyMainCamera;
	/// <summary>
	/// Falls back to Camera.main when no game instance exists; otherwise returns the camera that
	/// Awake chose.
	/// </summary>
	public static Camera GetMyMainCamera() {
		if (mInstance == null)
			return Camera.main;
		else
			return mInstance.mMyMainCamera;
	}

	/// <summary>
	/// Converts the two canvas corner objects to NGUI coordinates through the chosen camera and
	/// GUIRoot. Each call also sets mOverlayReelSix to null, including calls made through either
	/// GetTileCenter overload.
	/// </summary>
	public void SetCanvasTopLeftBottomRight() {
		mCanvasTopLeft = CanvasTopLeft.transform.position;
		mCanvasBottomRight = CanvasBottomRight.transform.position;
		mCanvasNGUITopLeft = MyTools.WorldToNGUI (GetMyMainCamera (), mCanvasTopLeft, GUIRoot, true);
		mCanvasNGUIBottomRight = MyTools.WorldToNGUI (GetMyMainCamera (), mCanvasBottomRight, GUIRoot, true);
		mOverlayReelSix = null;
	}
	
	// Use this for initialization
	protected void Awake()
	{
		// Prefers a MainCamera-tagged object that also carries an FPSHUD and a Camera; if none
		// qualifies, Camera.main stays selected.
		LocalMachine.mUseMod = false;
		//Select MainCamera
		mMyMainCamera = Camera.main;
		GameObject[] camera_obj = GameObject.FindGameObjectsWithTag ("MainCamera");
		if (camera_obj.Length > 0) {
			for (int q = 0; q < camera_obj.Length; q++) {
				Camera camera = camera_obj[q].GetComponent<Camera>();
				if (camera != null && camera_obj[q].GetComponent<FPSHUD>() != null) {
					mMyMainCamera = camera;
					break;
				}
			}
		}

		mNeedToStartDelayedBonusGame = false;
		Tile.mTileScale = 1f;
		mNeedToCancelFadeAll = false;
		// mInstance is published before the subsystems below are created, so code they run can
		// already reach this object through the static accessors.
		mInstance = this;
		VBOMan.Create (this.gameObject);
		mWasJackpot = false;
		mIsCascadeMode = false;
		mCollapseInfo = new List<CollapseInfo> ();
		mStopTrailAtLastWinner = false;
		// Frees assets and memory left over from the previous scene before this game loads its
		// own.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		mHandleQuestCompletePanel = false;
		// The presence of NetworkObserver.Instance is the single switch between networked and
		// local play; the same test picks the server component below.
		if (NetworkObserver.Instance != null)
		{
			WrapperFix.Fix ();
			MainMenuGui.mIsLocalServer = false;
		}
		else
		{
			MainMenuGui.mIsLocalServer = true;
		}

		// Needs CanvasTopLeft, CanvasBottomRight and GUIRoot assigned in the inspector before
		// Awake runs.
		SetCanvasTopLeftBottomRight ();

		//Init Symbols for EditorGame
		LocalServer.InitSymbolSet(mGameID);

		UserData.SetDefaultValue();

		// Wait lets CanSpin pass on the first press.
		mWinPhase = WinPhase.Wait;
		if (NetworkObserver.Instance != null)
			mServer = gameObject.AddComponent<TFOServer>();
		else
		{
			// The local server's instance is read from static LocalServer.mServer right after the
			// component is added.
			gameObject.AddComponent<LocalServer>();
			mServer = LocalServer.mServer;
		}
		// Starting payline count; Start replaces it with the HUD's lines value.
		mServer.SetPayLineCount(5);

		// Builds the weighted pool. For three symbols where only symbol 0 has a zero first pay
		// value, the pool holds 0 once and symbols 1 and 2 seven times each, so symbol 0 is picked
		// 1 time in 15.
		mRandomSymbolIndex.Clear();
		for (int i=0; i<LocalServer.mSymbols.Length; i++)
		{
			if (LocalServer.mSymbols[i].mPayValues[0] == 0) {
				mRandomSymbolIndex.Add(i);
			} else {
				mRandomSymbolIndex.Add(i);
				mRandomSymbolIndex.Add(i);
				mRandomSymbolIndex.Add(i);
				mRandomSymbolIndex.Add(i);
				mRandomSymbolIndex.Add(i);
				mRandomSymbolIndex.Add(i);
				mRandomSymbolIndex.Add(i);
			}
		}

		mWinnings = new List<Wining> ();
		mGameState = GameState.WaitForSpinPress;
		// The dragon game swaps the payline prefab name before the prefab is instantiated below.
		if (mGameID == "dragon")
			PayLinePrefabName = "PayLinesPrefabSix2";

		PayLineRoot.GetComponent<UIPanel>().depth = -2;
		PayLineMan.mRoot = PayLineRoot;
		// Instantiates the payline prefab under PayLineRoot3D. The chain below then sets its local
		// position and scale per game id, with a fallback for any other id.
		mPayLineRoot = MyTools.AddChildPrefab(PayLineRoot3D, "Prefabs/" + PayLinePrefabName, -1);
		mPayLineMan = mPayLineRoot.GetComponent<PayLineMan>();
		mPayLineRoot.transform.localPosition = PayLinePrefabPos;
		if (mGameID == "amazonia") {
			mPayLineRoot.transform.localPosition = new Vector3(38.833f, 5.215f, -69.0f);
			mPayLineRoot.transform.localScale = new Vector3(1.337f, 1.337f, 0.1f);
		} else if (mGameID == "cats") {
			mPayLineRoot.transform.localPosition = new Vector3(38.7f, 5.48f, -69.0f);
			mPayLineRoot.transform.localScale = new Vector3(1.337f, 1.38f, 0.1f);
		} else if (mGameID == "neon") {
			mPayLineRoot.transform.localPosition = new Vector3(38.62f, 5.52f, -67.8f);
			mPayLineRoot.transform.localScale = new Vector3(1.4f, 1.5f, 0.1f);
		} else if (mGameID == "treasure") {
			mPayLineRoot.transform.localPosition = new Vector3(38.62f, 5.52f, -68.3f);
			mPayLineRoot.transform.localScale = new Vector3(1.4f, 1.5f, 0.1f);
		} else if (mGameID == "pastryking") {
			mPayLineRoot.transform.localPosition = new Vector3(38.5f, 5.55f, -69.0f);
			mPayLineRoot.transform.localScale = new Vector3(1.415f, 1.41f, 0.1f);
		} else if (mGameID == "coctail") {
			mPayLineRoot.transform.localPosition = new Vector3(38.29f, 5.56f, -69.1f);
			mPayLineRoot.transform.localScale = new Vector3(1.46f, 1.4f, 0.1f);
		} else if (mGameID == "garden") {
			mPayLineRoot.transform.localPosition = new Vector3(39.22f, 5.36f, -69.1f);
			mPayLineRoot.transform.localScale = new Vector3(1.19f, 1.2f, 0.1f);
		} else if (mGameID == "easter") {
			mPayLineRoot.transform.localPosition = new Vector3(38.5f, 5.47f, -68.51f);
			mPayLineRoot.transform.localScale = new Vector3(1.42f, 1.42f, 0.1f);
		} else if (mGameID == "dragon") {
			mPayLineRoot.transform.localPosition = new Vector3(16.857f, 5.6f, -65.93333f);
			mPayLineRoot.transform.localScale = new Vector3(1.416667f, 1.416667f, 0.8333333f);
		} else if (mGameID == "irish") {
			mPayLineRoot.transform.localPosition = new Vector3(38.5f, 5.55f, -68.51f);
			mPayLineRoot.transform.localScale = new Vector3(1.42f, 1.42f, 0.1f);
		} else if (mGameID == "hansel") {
			mPayLineRoot.transform.localPosition = new Vector3(38.4f, 5.52f, -68.51f);
			mPayLineRoot.transform.localScale = new Vector3(1.44f, 1.49f, 0.1f);
		} else {
			mPayLineRoot.transform.localPosition = new Vector3(39.82f, 5.7f, -69.1f);
			mPayLineRoot.transform.localScale = new Vector3(1.46f, 1.4f, 0.1f);
		}
		mPayLineMan.Init();
		mJackpotCnt = 0f;

		// In networked mode the machine's minimum bet comes from the slot selector; local play
		// passes 0.
		if (NetworkObserver.Instance != null) {
			OW_SlotMachineSummary machine = ContextResolver.Resolve<SlotSelectorManager>().GetSlotMachineInfo(mGameID);
			mBottomGUI = BottomGui.Create(GUIRoot, this.gameObject, machine.MinBet);
		} else {
			mBottomGUI = BottomGui.Create(GUIRoot, this.gameObject, 0);
		}
		mEffectInfo = new Dictionary<int, EffectInfo> ();
		mEffectPlayerInfo = new List<EffectPlayerInfo> ();

		mWinMtx = null;

		mNeedFrame = true;

		mJPDialogOn = false;
		
		mFlushBankCoroutine = null;

		mFreeSpinWon = 0;
		mNeedToRemoveAllCompound = 0;

		AddJacpotPanel ();

		SlotZoom.Create ();

		mNeedToWaitForCoinAnimation = false;
		
	}
	
	// Use this for initialization
	protected void Start ()
	{
		SetInitialReelState();

		mPayLineMan.Hide();
		mPayLineMan.ShowActives (LocalServer.GetPayLines().Length, 1f);
		mServer.SetPayLineCount(mBottomGUI.GetLinesValue());

		//Init free spin
		mFreeSpinCount = -1;
		mFreeSpinButtonActive = false;
		mAutoSpinOnOff = false;
		mIgnoreSpinButton = false;
		mForceSpiningReels = 0;
		mLastPowerupMultiplier = 0;
		mFrameRateCheck = 0;
		mNeedToDelaySpin = false;
		mDoRequestSpinButtonworking = false;
		mDoEndSpinAnimsCalled = false;
		mInFreeSpin = false;
		mAddItToEndFreeSpin = 0;
		if (!mServer.IsLocalServer()) {
			mWaitForSlotInit = true;
			mBottomGUI.SetHudState(BottomGui.SpinState.InSpin);
		}
	}

	// Update is called once per frame
	protected void Update ()
	{
		float dt = Time.deltaTime;
		// dt above 50 ms lowers the score down to -100, dt below 1/45 s raises it up to 100, and
		// anything between moves it one step toward 0. At 60 fps (about 16.7 ms) it climbs by one
		// each frame and reaches 100 after 100 frames.
		if (dt > 50f/1000f) {
			if (mFrameRateCheck > -100)
				mFrameRateCheck--;
		} else if (dt < 1f/45f) {
			if (mFrameRateCheck < 100)
				mFrameRateCheck++;
		} else {
			if (mFrameRateCheck < 0)
				mFrameRateCheck++;
			else if (mFrameRateCheck > 0)
				mFrameRateCheck--;
		}

		if (mForceSpiningReels > 0)
			DoForceSpiningReels ();

		if (mWaitForSlotInit) {
			// Spin history arrives asynchronously from the networked server; until it does, this
			// block retries every frame.
			SpinHistory sh = mServer.GetSpinHistory();
			if (sh != null) {
				mWaitForSlotInit = false;
				// For neon the HUD keeps its current state here.
				if (mGameID != "neon") {
					mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
				}
				for (int q = 0; q < sh.mPuList.Count; q++) {
					mBottomGUI.ResumePowerup(sh.mPuList[q].mPowerup, sh.mPuList[q].mTime);
				}
				// Resumes an unfinished free-spin run with its original bet and lines. The
				// synthetic SpinInfo, with mFsNum and mFsWon both equal to the remaining count,
				// keeps GetFreeSpinWon and SpinResponse consistent with the restored run.
				if (sh.mRemainingFsNum > 0) {
					mBottomGUI.SetHudState(BottomGui.SpinState.InSpin);
					mFreeSpinCount = sh.mRemainingFsNum;
					mFreeSpinButtonActive = true;
					mGameState = GameState.WaitForSpinPress;
					PrepareFreeSpin();
					mBottomGUI.SetFreeSpinCount(mFreeSpinCount);
					mBottomGUI.SetBet(sh.mRemainingFsBet);
					mBottomGUI.SetPaylinesCount(sh.mRemainingFsPaylines);
					mServer.SetPayLineCount(sh.mRemainingFsPaylines);
					mPayLineMan.ShowActives(sh.mRemainingFsPaylines, 1f);
					mSpinInfo = new SpinInfo();
					mSpinInfo.mFsNum = mSpinInfo.mFsWon = mFreeSpinCount;
				}
			}
		}

		// The timer starts counting only after Start_Spin makes it positive, and compounds are
		// removed once it passes 0.75 s.
		if (mNeedToRemoveAllCompound > 0) {
			mNeedToRemoveAllCompound += Time.deltaTime;
			if (mNeedToRemoveAllCompound > 0.75f) {
				mNeedToRemoveAllCompound = 0;
				RemoveAllCompound ();
			}
		}

		if (mEffectPlayerInfo.Count > 0) {
			// Walks backwards because finished entries are removed in place. An entry first counts
			// its delay down; when the delay goes negative the effect prefab is spawned at the
			// tile centre plus the symbol's offset. Once that object is destroyed, Unity's null
			// check is true, so the callback runs and the entry is dropped. An entry added with a
			// negative delay spawns nothing and completes on its first frame.
			for (int q = mEffectPlayerInfo.Count-1; q >= 0; q--) {
				if (mEffectPlayerInfo[q].mDelay >= 0) {
					mEffectPlayerInfo[q].mDelay -= Time.deltaTime;
					if (mEffectPlayerInfo[q].mDelay < 0) {
						GameObject go = MyTools.AddChildPrefab(this.gameObject, mEffectInfo[mEffectPlayerInfo[q].mSymbol].mName);
						go.transform.position = GetTileCenter(mEffectPlayerInfo[q].mPayLine, mEffectPlayerInfo[q].mNdx) + mEffectInfo[mEffectPlayerInfo[q].mSymbol].mOffset;
						mEffectPlayerInfo[q].mPlayer = go;
					}
				} else if (mEffectPlayerInfo[q].mPlayer == null) {
					if (mEffectPlayerInfo[q].mEffectDoneCallback != null) {
						mEffectPlayerInfo[q].mEffectDoneCallback(
							mEffectPlayerInfo[q].mSymbol, 
							mEffectPlayerInfo[q].mPayLine, 
							mEffectPlayerInfo[q].mNdx);
					}
					mEffectPlayerInfo.RemoveAt(q);
				}
			}
		}

		SlotZoom.Tick ();

		switch(mGameState)
		{
		case GameState.WaitForSpinPress:
			// Auto spin retries every frame; RequestSpinButtonPressed starts no second request
			// coroutine while one is running.
			if (mAutoSpinOnOff)
			{
				if (mFreeSpinCount > 0)
				{
					mFreeSpinButtonActive = true;
				}
				AnimationBg.setAnimIdle();
				RequestSpinButtonPressed();
			}
			break;
			
		case GameState.SpiningWaitForServer:
			DoCheckTimeOut();
			break;
			
		case GameState.SpiningWaitReelsStop:

			DoCheckReelsStopped();
			break;

		case GameState.ShowWinings:
			DoWinings();
			break;
			
		}

		if (mOverlayReelSix != null) {
			mOverlayReelSix.Process();
		}

	}

	private void DoCheckTimeOut()
	{
		mCheckTime += Time.deltaTime;
		// After 10 s without a response the error is shown, and the counter is parked far below
		// zero so it fires only once per spin; Start_Spin resets it.
		if (mCheckTime > 10f) {
			mCheckTime = -99999;
			OnError(12, "Spin timeout! No response from Server.");
		}
	}

	public static bool IsLocalServer() {
		// With no instance the game is treated as local.
		if (mInstance != null)
			return mInstance.mServer.IsLocalServer();
		else
			return true;
	}

	public static bool HandleQuestCompletePanel() {
		if (mInstance != null) {
			mInstance.mHandleQuestCompletePanel = true;
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Splits the canvas into 5 columns and 3 rows and returns the centre of column aNdx on the
	/// payline's row. For payline row 2 and aNdx 4 the point lies 4.5/5 of the width and 2.5/3 of
	/// the height from the top-left corner.
	/// </summary>
	public Vector3 GetTileCenter(int aPayLine, int aNdx) {
		SetCanvasTopLeftBottomRight ();
		Vector3 pos = mCanvasTopLeft;
		Vector3 canvas = mCanvasBottomRight - pos;
		pos.x += (aNdx+0.5f) * canvas.x / 5f;
		pos.y += (LocalServer.GetPayLines()[aPayLine][aNdx]+0.5f) * canvas.y / 3f;
		return pos;
	}

	/// <summary>
	/// Same grid as above, addressed by reel index and tile row instead of a payline.
	/// </summary>
	public Vector3 GetTileCenter(Reel aReel, int aTileNdx) {
		SetCanvasTopLeftBottomRight ();
		Vector3 pos = mCanvasTopLeft;
		Vector3 canvas = mCanvasBottomRight - pos;
		pos.x += (aReel.mReelIndex+0.5f) * canvas.x / 5f;
		pos.y += (aTileNdx+0.5f) * canvas.y / 3f;
		return pos;
	}

	public void DecrementFreeSpin(){
		// Only the local server counts spins down here; networked counts come from SpinResponse.
		// For a local count of 1: it becomes 0, then -1, so DoneFreeSpin runs. The next free spin
		// is requested straight away while spins remain.
		if (mServer.IsLocalServer()) {
			mFreeSpinCount--;
		}
		if(mFreeSpinCount == 0){
			mFreeSpinCount--;
		}

		mBottomGUI.SetFreeSpinCount(mFreeSpinCount);
		
		mGameState = GameState.WaitForSpinPress;
		if(mFreeSpinCount > 0)
		{
			mFreeSpinButtonActive = true;
			RequestSpinButtonPressed();
		}
		else
		{
			DoneFreeSpin();
		}
		
		AnimationBg.setAnimIdle();
	}

	private void DoCheckReelsStopped()
	{
		// Waits until every reel reports Idle. Spins with winnings go to ShowWinings; otherwise a
		// normal spin flushes the bank and ends the spin animations, and a free spin moves on to
		// the next one.
		if (IsReelsReady()) {
			mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
			if (TutorialManagerPrinotor.goTut != null){
				TutorialManagerPrinotor.goTut.GetComponent<TutorialManPrefab>().AfterSpinButtonAndReelStopped();
			}
			if (mHandleQuestCompletePanel) {
				mHandleQuestCompletePanel = false;
			}
			if (mWinnings.Count > 0) {
				mWinPhase = WinPhase.Start;
				mGameState = GameState.ShowWinings;
			}
			else {
				if (mOverlayReelSix != null)
					mOverlayReelSix.FadeOut(false);
				if(mFreeSpinCount < 0){
					mGameState = GameState.WaitForSpinPress;
					FlushBankUpdates(0);
					DoEndSpinAnims();
				}else{
					DecrementFreeSpin();
				}
			}
		}
	}

	private bool mDoEndSpinAnimsCalled;
	/// <summary>
	/// Sends EndSpinAnim at most once per spin; Start_Spin clears the flag after sending its
	/// request.
	/// </summary>
	private void DoEndSpinAnims() {
		if (!mDoEndSpinAnimsCalled)
			mServer.EndSpinAnim ();
		mDoEndSpinAnimsCalled = true;
	}

	private void DoWinings()
	{
		switch (mWinPhase)
		{
		// If the overlay reports a positive result phase, it is faded out first; FadeOutMega
		// returns to Process once the overlay is faded out.
		case WinPhase.Start:
			if (mOverlayReelSix != null) {
				int res = mOverlayReelSix.GetResultPhase();
				if (res > 0) {
					mWinPhase = WinPhase.FadeOutMega;
					mOverlayReelSix.FadeOut(true);
				} else {
					mWinPhase = WinPhase.Process;
				}
			} else {
				mWinPhase = WinPhase.Process;
			}
			break;
		case WinPhase.Process:
			// Defaults to EndEnvironmentAnim; any scatter, bonus, jackpot or multiplier winning
			// switches to Wait so that OnShowAllWindone can route to that feature. Each index
			// keeps the last matching winning.
			mWinCnt = 0f;
			mWinPhase = WinPhase.EndEnvironmentAnim;
			mScatterNdx = -1;
			mBonusNdx = -1;
			mJackpotNdx = -1;
			mMultiplierNdx = -1;
			mAllWin = 0;
			for (int i=0; i<mWinnings.Count; i++)
			{
				if (mWinnings[i].mScatter != null)
				{
					mWinPhase = WinPhase.Wait;
					mScatterNdx = i;
				}
				if (mWinnings[i].mBonus != null)
				{
					// A bonus with an empty list and type 6 only raises
					// mNeedToStartDelayedBonusGame for StartDelayedBonusGame to pick up later.
					// Other empty bonuses point at winning 0.
					if (mWinnings[i].mBonus.Count == 0) {
						if (mWinnings[i].mBonusType == 6) {
							mNeedToStartDelayedBonusGame = true;
						} else {
							mWinPhase = WinPhase.Wait;
							mBonusNdx = 0;
						}
					} else {
						mWinPhase = WinPhase.Wait;
						mBonusNdx = i;
					}
				}
				if (mWinnings[i].mJackpot != null)
				{
					mWinPhase = WinPhase.Wait;
					mJackpotNdx = i;
				}
				// A multiplier winning's mWin is left out of mAllWin.
				if (mWinnings[i].mMultiplier != null)
				{
					mWinPhase = WinPhase.Wait;
					mMultiplierNdx = i;
				} else {
					mAllWin += mWinnings[i].mWin;
				}
			}

			// In the editor against a networked dragon game, recomputes the line wins locally and
			// logs a warning for each payline whose value differs or that is missing from the
			// server's list. The temporary LocalServer object is destroyed afterwards.
			if (UnityEngine.Application.isEditor && !IsLocalServer() && mGameID == "dragon") {
				LocalServer ls = new GameObject().AddComponent<LocalServer>();
				List<Wining> checkWin = ls.GetWiningValueIfNotLocalServer(mWinMtx, mBottomGUI.GetBetValue(), mBottomGUI.GetLinesValue());
				for (int q=0; q<checkWin.Count; q++) {
					bool found = false;
					for (int w=0; w<mWinnings.Count; w++) {
						if (mWinnings[w].mPayline == checkWin[q].mPayline) {
							found = true;
							if (mWinnings[w].mWin != checkWin[q].mWin) {
								Debug.LogWarning("!!! Dragon DIFF !!! line : " + mWinnings[w].mPayline 
								                 + " , " + checkWin[q].mPayline 
								                 + " , win : " + mWinnings[w].mWin
								                 + " , " + checkWin[q].mWin);
							}
						}
					}
					if (!found) {
						Debug.LogWarning("!!! Dragon DIFF !!! win NINCS : " + checkWin[q].mPayline + " , win : " + checkWin[q].mWin);
					}
				}
				Destroy(ls.gameObject);
			}
			if (mAutoSpinOnOff && IsBigWin()) {
				BottomGui.mInstance.AutoSpinStop(true, true);
			}
			bool anyWin = false;
			// anyWin is also true during free spins and auto spin; it is passed to ShowWin.
			if (mScatterNdx >= 0 || mBonusNdx >= 0 || mJackpotNdx >= 0 || mMultiplierNdx >= 0 || mFreeSpinCount >= 0 || mAutoSpinOnOff) {
				anyWin = true;
			}
			if (!mIsCascadeMode) {
				// A big win outside free spins and without a jackpot animates only the first
				// payline winning; other cases hand the whole list to ShowWin.
				if (IsBigWin () && mFreeSpinCount < 0 && mJackpotNdx == -1) {
					foreach(Wining w in mWinnings) {
						if(w.mPayline >= 0) {
							AnimatePayLine(w.mPayline, w.mCount, w, true);
							break;
						}
					}
				} else  {
					mPayLineMan.ShowWin (mWinnings, anyWin);
				}
			}
			if (mBonusNdx >= 0 || mMultiplierNdx >= 0) {
				mLastPowerupMultiplier = mWinnings[0].mPowerupMultiplier;
			}
			if (mAllWin > 0) {
				VBOMan.OnSpin(mWinnings);
				// Cascade mode hands the payout to StartCascade and DoCascade. Otherwise every
				// payline winning is animated unless the win is big, a five-symbol line also
				// vibrates the device, and DoBank credits the total.
				if (mIsCascadeMode) {
					mWinPhase = WinPhase.DoCascade;
					StartCascade();
				} else {
					if (!IsBigWin()) {
						foreach(Wining w in mWinnings) {
							if(w.mPayline >= 0) {
								AnimatePayLine(w.mPayline, w.mCount, w, true);
								if (w.mCount == 5) {
									Vibrate();
								}
							}
						}
					}
					AnimationBg.SetAnimHappy (mWinnings, 0, IsBigWin());
					OnWinEvent ();
					if (IsBigWin()) {
						ThereIsBigWin();
						SlotZoom.ZoomOut(SlotZoom.ZoomPromoter.Unknown);
						if ((PastryBigWin.mInstance != null) && (mInstance.mFreeSpinCount < 0)) {
							PastryBigWin.mInstance.SzakacsGoOut(0, true, false);
						}
					}
					DoBank (mAllWin, mWinnings[0].mAllPowerupWon);
				}
				Sfx.PlaySfx ("AddToWin");
			} else if (mIsCascadeMode && mBonusNdx >= 0) {
				BottomGui.mInstance.SetHudState(BottomGui.SpinState.MiniGame);
				mInstance.mWinPhase = WinPhase.PrepareBonus;
			}
			break;
			
		case WinPhase.EndEnvironmentAnim:
			mWinCnt += Time.deltaTime;
			// After 5 s the spin state returns to WaitForSpinPress. CanSpin already counts this
			// phase as Wait, so a new spin may start earlier.
			if (mWinCnt > 5)
			{
				mGameState = GameState.WaitForSpinPress;
				AnimationBg.setAnimIdle();
			}
			break;
			
		case WinPhase.StartScatters:
			mScatterTime = 0f;
			AnimationBg.SetAnimHappy(mWinnings, 1, false);
			
			PlayScatterSfx(9);
			mWinPhase = WinPhase.ScatterTileAnim;
			SlotZoom.ZoomOut(SlotZoom.ZoomPromoter.FreeSpin);
			break;
			
		case WinPhase.ScatterTileAnim:
			// Waits for the free-spin zoom-out before EndScatterShow arms the free-spin button.
			if (SlotZoom.IsZoomedOut(SlotZoom.ZoomPromoter.FreeSpin)) {
				mWinPhase = WinPhase.EndScatterShow;
			}
			break;
			
		case WinPhase.EndScatterShow:
			mScatterNdx = -1;
			mBonusNdx = -1;
			mJackpotNdx = -1;
			mFreeSpinButtonActive = true;
			mGameState = GameState.WaitForSpinPress;
			AnimationBg.setAnimIdle();

			PrepareFreeSpin();
			VBOMan.ShowAllRegistered();
			mBottomGUI.SetFreeSpinCount(mFreeSpinCount);
			break;
			
		case WinPhase.PrepareBonus:
			// Symbol id 10 is animated for the bonus. StartBonus then waits until no tile
			// animation is playing and the zoom-out has finished.
			AnimateSymbols(10);
			mWinPhase = WinPhase.StartBonus;
			PlayScatterSfx(10);
			SlotZoom.ZoomOut(SlotZoom.ZoomPromoter.Unknown);
			break;

		case WinPhase.StartBonus:
			if (!CheckSymbolAnim()) {
				if (SlotZoom.IsZoomedOut(SlotZoom.ZoomPromoter.Unknown)) {
					VBOMan.ShowAllRegistered();
					StartBonus();
					mWinPhase = WinPhase.EndBonus;
				}
			}
			break;

		case WinPhase.PrepareJackpot:
			// Symbol id 11 is animated for the jackpot, and the jackpot sound is registered before
			// StartJackpot opens the popup.
			AnimateSymbols(11);
			mWinPhase = WinPhase.StartJackpot;
			PlayScatterSfx(11);

			Sfx.CreateSfxPlayer("sfx/Common/");
			Sfx.AddSfx ("Jackpot", "many-coins", true, false);

			SlotZoom.ZoomOut(SlotZoom.ZoomPromoter.Unknown);
			break;
			
		case WinPhase.StartJackpot:
			if (!CheckSymbolAnim()) {
				VBOMan.ShowAllRegistered();
				StartJackpot(mWinnings[mJackpotNdx].mWin);
				mWinPhase = WinPhase.JackpotAnim;
			}
			break;
			
		case WinPhase.EndJackpot:
			if (mJackpotCnt > 0f) {
				mJackpotCnt -= Time.deltaTime;
			}
			else {
				// After the 6 s countdown, paylines are shown again only when the spin paid more
				// than the jackpot and no free spins are running.
				if(mAllWin != mWinnings[mJackpotNdx].mWin && mFreeSpinCount < 0){
					mPayLineMan.ShowWin(mWinnings, false);
					mWinPhase = WinPhase.EndEnvironmentAnim;
				}
				else{
					mWinPhase = WinPhase.Wait;
				}
				if(mFreeSpinCount >= 0){
					DecrementFreeSpin();
				}
				mJackpotNdx = -1;
				mIsProgressiveJackpot = true;
			}
			break;
			
		case WinPhase.FadeOutMega:
			if (mOverlayReelSix.IsFadedOut()) {
				mWinPhase = WinPhase.Process;
			}
			break;
			
		case WinPhase.PrepareMultiplier:
			// Called every frame while the phase stays PrepareMultiplier; the base hook is empty,
			// so the phase moves on only when an override or another caller changes mWinPhase.
			StartMultiplier();
			break;
			
		case WinPhase.StartMultiplier:
			break;
			
		case WinPhase.DoMultiplier:
			DoMultiplier();
			break;
			
		case WinPhase.DoneMultiplier:
			if(mFreeSpinCount >= 0){
				mFreeSpinButtonActive = true;
			}
			if(mAllWin > 0)
			{
				mPayLineMan.ShowWin (mWinnings, false);
				mWinPhase = WinPhase.EndEnvironmentAnim;
			}
			else
			{
				mWinPhase = WinPhase.Wait;
			}

			// The multiplier path credits its payout here rather than through DoBank's immediate
			// flush.
			FlushBankUpdates(0f);
			break;
			
		case WinPhase.DoCascade:
			DoCascade();
			break;
			
		}
	}

	/// <summary>
	/// During free spins the win plus the first winning's powerup amount is added to mFreeSpinWon
	/// (truncated to int) and only shown. Otherwise credits are added at once, and the bank flush
	/// is deferred when a bonus, big win or jackpot is pending, because DoneJackpotWinAnim and
	/// EndBigWin flush later.
	/// </summary>
	public void DoBank(float aAllwin, float aPowerupWin) {
		mLastPowerupMultiplier = mWinnings[0].mPowerupMultiplier;
		if (mFreeSpinCount >= 0) {
			mFreeSpinWon+= (int)(aAllwin + mWinnings[0].mAllPowerupWon);
			mBottomGUI.ShowWinValueForFreeSpin((int)aAllwin, (int)aPowerupWin);
		} else {
			mBottomGUI.AddCreditsValue((int)aAllwin, false, (int)aPowerupWin);
			if (!mServer.IsLocalServer())
				mBottomGUI.CheckBalance(mAfterSpinBalance, mAfterSpinDelta);
			if (!IsBigWin ())
				TriggerAddCoinAnimation (true);
			if (mBonusNdx < 0 && !IsBigWin() && mJackpotNdx == -1)
				FlushBankUpdates (0f);
		}
	}

	public void StartDelayedBonusGame() {
		mNeedToStartDelayedBonusGame = false;
		mWinPhase = WinPhase.StartBonus;
		mGameState = GameState.ShowWinings;
	}

	/// <summary>
	/// Checks tile rows 0 to 2 of every reel; true while any tile animation is still playing.
	/// </summary>
	private bool CheckSymbolAnim() {
		for (int q=0; q<mReels.Count; q++) {
			for (int w=0; w<3; w++) {
				if (mReels[q].IsPlayingTileAnim(w)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Plays the win animation on every matrix cell holding aSymbol, at reel i % count and row i /
	/// count, with the start delay growing by 0.1 s per reel.
	/// </summary>
	private void AnimateSymbols(int aSymbol) {
		for (int i=0; i<mWinMtx.Length; i++)
		{
			if (mWinMtx[i] == aSymbol) {
				int ndx = i/mReels.Count;
				if (ndx == 0) {
					ndx = 1;
				} else if (ndx == 1) {
					ndx = 0;
				}
				PlayOneWinAnim(i % mReels.Count, i / mReels.Count, false);
			}
		}
	}

	/// <summary>
	/// mScatter holds matrix cell indexes. Tile indexes are the matrix row plus one, as in every
	/// tile lookup in this class, and each scatter starts 0.1 s after the previous one.
	/// </summary>
	public virtual void AnimateScatters() {
		for (int i=0; i<mWinnings[mScatterNdx].mScatter.Count; i++)
		{
			int dx = mWinnings[mScatterNdx].mScatter[i] % mReels.Count;
			int dy = mWinnings[mScatterNdx].mScatter[i] / mReels.Count;
			mReels[dx].TileWin(dy + 1, i*0.1f, false);
		}
	}

	/// <summary>
	/// Routes to the next feature in priority order scatter, bonus, jackpot, multiplier; with none
	/// left, the free spin is counted down. This happens only when the phase is Wait or free spins
	/// are running; otherwise the win display simply ends. Cascade mode ignores the call.
	/// </summary>
	public static void OnShowAllWindone() {
		if (mInstance != null) {
			if (mInstance.mIsCascadeMode) {
				return;
			}
			if (mInstance.mWinPhase == WinPhase.Wait || mInstance.mFreeSpinCount >= 0) {
				if (mInstance.mScatterNdx >= 0) {
					BottomGui.mInstance.SetHudState(BottomGui.SpinState.InSpin);
					mInstance.mWinPhase = WinPhase.StartScatters;
				} else if (mInstance.mBonusNdx >= 0) {
					BottomGui.mInstance.SetHudState(BottomGui.SpinState.MiniGame);
					mInstance.mWinPhase = WinPhase.PrepareBonus;
				} else if (mInstance.mJackpotNdx >= 0) {
					BottomGui.mInstance.SetHudState(BottomGui.SpinState.MiniGame);
					mInstance.mWinPhase = WinPhase.PrepareJackpot;
				} else if (mInstance.mMultiplierNdx >= 0) {
					mInstance.mWinPhase = WinPhase.PrepareMultiplier;
				} else {
					mInstance.DecrementFreeSpin();
				}
				return;
			} else {
				mInstance.mGameState = GameState.WaitForSpinPress;
			}
		}
	}
	public void AddFreeSpinWon() {
		if (!mServer.IsLocalServer()) {
			mBottomGUI.CheckBalance(mAfterSpinBalance, mAfterSpinDelta);
		}
	}

	/// <summary>
	/// During a big win the payline animation waits until the zoom-out finishes, polling once per
	/// frame in DelayedAnimatePayLine.
	/// </summary>
	public static void AnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore) {
		if (mInstance != null) {
			if (mInstance.IsBigWin()) {
				if (SlotZoom.IsZoomedOut(SlotZoom.ZoomPromoter.Unknown)) {
					mInstance.DoAnimatePayLine(aPayLine, aCount, aWin, aMore);
				} else {
					mInstance.StartCoroutine(mInstance.DelayedAnimatePayLine(aPayLine, aCount, aWin, aMore));
				}
			} else {
				mInstance.DoAnimatePayLine(aPayLine, aCount, aWin, aMore);
			}
		}
	}

	private IEnumerator DelayedAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore) {
		while (!SlotZoom.IsZoomedOut(SlotZoom.ZoomPromoter.Unknown)) {
			yield return new WaitForEndOfFrame();
		}
		DoAnimatePayLine(aPayLine, aCount, aWin, aMore);
	}

	public void PlayWinAnimOnPayLine(int aPayLine, int aCount, bool aDirection)
	{
		if (aDirection)
		{
			for (int i=0; i<aCount; i++) {
				mReels[i].TileWin(LocalServer.GetPayLines()[aPayLine][i]+1, i*0.1f, true);
			}
		}
		else
		{
			float delay = 0;
			for (int i=mReels.Count-1; i>=mReels.Count-aCount; i--) {
				mReels[i].TileWin(LocalServer.GetPayLines()[aPayLine][i]+1, delay, true);
				delay += 0.1f;
			}
		}
	}

	public void FadeAllExceptPayLine(int aPayLine, int aCount, bool aDirection)
	{
		if (DragonGame.mInstance != null && DragonGame.mInstance.mGameSpaceFrame != null) {
			DragonGame.mInstance.mGameSpaceFrame.SetActive (false);
		}
		for (int i = 0; i < mReels.Count; i++) {
			for (int j=0; j<mReels [i].mTiles.Count; j++) {
				TileBase tb = mReels[i].mTiles[j].GetComponent<TileBase>();
				tb.RefreshIntensity(0f);
			}
		}
		if (aDirection)
		{
			for (int i = 0; i < mReels.Count; i++) {
				TileBase tb = mReels[i].mTiles[LocalServer.GetPayLines()[aPayLine][i]+1].GetComponent<TileBase>();
				if (i < aCount) {
					tb.RefreshIntensity(1f);
				} else {
					tb.RefreshIntensity(0.5f);
				}
			}
		} else {
			for (int i = mReels.Count-1; i >= 0; i--) {
				TileBase tb = mReels[i].mTiles[LocalServer.GetPayLines()[aPayLine][i]+1].GetComponent<TileBase>();
				if (i >= mReels.Count - aCount) {
					tb.RefreshIntensity(1f);
				} else {
					tb.RefreshIntensity(0.5f);
				}
			}
		}
	}

	public void SetCenterIntensity(float aIntensity) {
		// Leaves the first and last reel untouched.
		for (int i=1; i<mReels.Count-1; i++) {
			for (int j=0; j<mReels[i].mTiles.Count; j++) {
				TileBase tb = mReels[i].mTiles[j].GetComponent<TileBase>();
				tb.RefreshIntensity(aIntensity);
			}
		}
	}

	public void CancelFadeAll()
	{
		if (DragonGame.mInstance != null && DragonGame.mInstance.mGameSpaceFrame != null) {
			DragonGame.mInstance.mGameSpaceFrame.SetActive (true);
		}
		for (int i = 0; i < mReels.Count; i++) {
			for (int j=0; j<mReels[i].mTiles.Count; j++) {
				TileBase tb = mReels[i].mTiles[j].GetComponent<TileBase>();
				tb.RefreshIntensity(1f);
			}
		}
	}

	public int GetWildCountInPayline(int aPayLine, int aCount, int aWild = 8, bool aDirection = true)
	{
		int retVal = 0;
		if (mWinMtx == null) {
			return 0;
		}
		if (aDirection) {
			for (int i=0; i<aCount; i++) {
				if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] == aWild) {
					retVal++;
				}
			}
		} else {
			for (int i=mReels.Count-1; i>=mReels.Count-aCount; i--) {
				if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] == aWild) {
					retVal++;
				}
			}
		}
		return retVal;
	}

	public int GetNoWildInPayline(int aPayLine, int aCount, int aWild = 8, bool aDirection = true)
	{
		if (aDirection) {
			for (int i=0; i<aCount; i++) {
				if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] != aWild) {
					return mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i];
				}
			}
		} else {
			for (int i=mReels.Count-1; i>=mReels.Count-aCount; i--) {
				if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] != aWild) {
					return mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i];
				}
			}
		}
		return 0;
	}

	public void CompoundIt(int aPayLine, int aCount, int aId, string aNewAnimTop, string aNewAnimBottom, string aMaskAnim, bool aDirection = true)
	{
		if (aDirection) {
			for (int i=0; i<aCount; i++) {
				if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] == aId) {
					mReels[i].CompoundIt(LocalServer.GetPayLines()[aPayLine][i]+1, aNewAnimTop, aNewAnimBottom, aMaskAnim);
				}
			}
		} else {
			for (int i=mReels.Count-1; i>=mReels.Count-aCount; i--) {
				if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] == aId) {
					mReels[i].CompoundIt(LocalServer.GetPayLines()[aPayLine][i]+1, aNewAnimTop, aNewAnimBottom, aMaskAnim);
				}
			}
		}
	}

	public void SwapIt(int aPayLine, int aCount, int aId, string aNewAnimBottom)
	{
		for (int i=0; i<aCount; i++) {
			if (mWinMtx[LocalServer.GetPayLines()[aPayLine][i]*mReels.Count + i] == aId) {
				mReels[i].SwapIt(LocalServer.GetPayLines()[aPayLine][i]+1, aNewAnimBottom);
			}
		}

	}

	public void PlayOneWinAnim(int aReel, int aColumn, bool aReset, float aDelay = 0.1f) {
		// The start delay is the reel index times aDelay, so reels further right start later.
		mReels[aReel].TileWin(aColumn+1, aReel*aDelay, aReset);
	}
	
	public void FadeOutPayLine(int aPayLine, int aCount)
	{
		for (int i=0; i<aCount; i++) {
			mReels[i].TileFadeOut(LocalServer.GetPayLines()[aPayLine][i]+1);
		}
	}
	
	public void FadeInPayLine(int aPayLine, int aCount)
	{
		for (int i=0; i<aCount; i++) {
			mReels[i].TileFadeIn(LocalServer.GetPayLines()[aPayLine][i]+1);
		}
	}

	public static bool IsAnimatingPayLine(int aPayline, int aCount) {
		if (mInstance != null) {
			return mInstance.DoIsAnimatingPayLine(aPayline, aCount);
		} else {
			return false;
		}
	}

	public bool IsPlayingTileAnim(int aPayLine, int aCount, bool aDirection = true)
	{
		if (aDirection) {

			for (int i=0; i<aCount; i++) {
				if (mReels[i].IsPlayingTileAnim(LocalServer.GetPayLines()[aPayLine][i]+1)) {
					return true;
				}
			}
		} else {
			for (int i=mReels.Count-1; i>=mReels.Count-aCount; i--) {
				if (mReels[i].IsPlayingTileAnim(LocalServer.GetPayLines()[aPayLine][i]+1)) {
					return true;
				}
			}
		}
		return false;
	}

	public void DelayWiningRotation(float aSec) {
		mPayLineMan.DelayRotation(aSec);
	}

	public static UIAtlas GetAtlas()
	{
		if (mInstance != null)
		{
			return mInstance.mAtlas;
		}
		return null;
	}

	public static void SetAfterSpinBalance(long aBalance, long aDelta) {
		if (mInstance != null)
		{
			mInstance.mAfterSpinBalance = aBalance;
			mInstance.mAfterSpinDelta = aDelta;
		}
	}

	public bool IsBigWin() {
		// Local play treats a truncated total of at least 200 times the bet as big (with a bet of
		// 10, 2000 qualifies). Networked play trusts the first winning's win class.
		bool ret = false;
		if (mServer.IsLocalServer()) {
			if ((int)mAllWin >= mBottomGUI.GetBetValue()*200) {
				ret = true;
			}
		} else {
			if (mWinnings.Count > 0 && mWinnings[0].mWinClass > 0) {
				ret = true;
			}
		}
		return ret;
	}

	public int GetBigWinLevel() {
		// Local levels use 600, 400 and 200 times the bet. With a bet of 5 and a win of 2500, 2500
		// reaches 2000 but not 3000, so the level is 2.
		if (mServer.IsLocalServer()) {
			if ((int)mAllWin >= mBottomGUI.GetBetValue() * 600) {
				return 3;
			} else if ((int)mAllWin >= mBottomGUI.GetBetValue() * 400) {
				return 2;
			} else if ((int)mAllWin >= mBottomGUI.GetBetValue() * 200) {
				return 1;
			} else {
				return 0;
			}
		} else {
			if (mWinnings.Count > 0 && mWinnings[0].mWinClass > 0) {
				return mWinnings[0].mWinClass;
			} else {
				return 0;
			}
		}
	}

	public void ThereIsBigWin() {
		if (NetworkObserver.Instance != null) {
			ContextResolver.Resolve<NetworkService> ().FindServiceHandler<AnalyticsServiceHandler> ().PostClientEvent (CLIENT_EVENT.BTN_CLICK,"clickEvent_BigWinEvent");
		}
	}

	public void CheckQuestComplete() {
		if (mHandleQuestCompletePanel) {
			mHandleQuestCompletePanel = false;
		}
	}

	public virtual void GameSpecificStartSpin() {
	}

	public virtual void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore) {
	}

	public virtual bool DoIsAnimatingPayLine(int aPayLine, int aCount) {
		return false;
	}

	public virtual void ReelStartSound() {
	}

	public virtual void ReelStopped(int aReelIndex) {
		// When the planned reel stops, anticipation starts and the marker becomes -100. While it
		// runs, it stops on the last reel, or on reel 3 when the flags are exactly 2, or exactly 4
		// with no jackpot symbol on reel 3. The last reel's stop also ends the zoom spin.
		if (mAnticipationStartReelNdx == aReelIndex) {
			mAnticipationStartReelNdx = -100;
			StartAnticipationSfx(mScatterDelayType);
			StartAnticipationVisuals(mScatterDelayType, aReelIndex);
		} else if (mAnticipationStartReelNdx == -100) {
			if (aReelIndex == mReels.Count-1) {
				StopAnticipationSfx();
			}
			if (aReelIndex == 3 && mScatterDelayType == 2) {
				StopAnticipationSfx();
				CheckAnticipationVisuals(4);
			}
			if (aReelIndex == 3 && mScatterDelayType == 4 && !IsJackpotOn4()) {
				StopAnticipationSfx();
				CheckAnticipationVisuals(4);
			}
		}

		CheckAnticipationVisuals(aReelIndex);
		if (aReelIndex == mReels.Count-1) {
			SlotZoom.Spin(false);
		}
	}

	private bool IsJackpotOn4() {
		// Only 15-cell matrices are checked; cells 3, 8 and 13 are column 3 of each row, and 11 is
		// the jackpot symbol id used in this class.
		if (mWinMtx.Length == 15) {
			for (int q=3; q<mWinMtx.Length; q+=5) {
				if (mWinMtx[q] == 11) {
					return true;
				}
			}
		}
		return false;
	}

	public virtual void StartAnticipationSfx(int aSymbolNdx) {
		mAnticipationSfxHandler = Sfx.PlaySfx("Anticipation");
	}

	public virtual void StopAnticipationSfx() {
		Sfx.StopSfx(mAnticipationSfxHandler);
	}

	public virtual void StartAnticipationVisuals(int aSymbolNdx, int aReelIndex) {
		// The reel-4 effect plays only when anticipation starts before reel 3; the reel-5 effect
		// plays whenever it is assigned.
		if (aReelIndex < 3 && AnticipationEffect4 != null) {
			StartAntiEffect(ref mAV4, AnticipationEffect4);
		}
		if (AnticipationEffect5 != null) {
			StartAntiEffect(ref mAV5, AnticipationEffect5);
		}
	}

	public virtual void CheckAnticipationVisuals(int aReelIndex) {
		// Emission stops when reel 3 or reel 4 lands, and the field is cleared so this is done
		// once.
		if (aReelIndex == 3 && mAV4 != null) {
			mAV4.enableEmission = false;
			mAV4 = null;
		}
		if (aReelIndex == 4 && mAV5 != null) {
			mAV5.enableEmission = false;
			mAV5 = null;
		}
	}

	/// <summary>
	/// Writes through ref so the caller's mAV4 or mAV5 field holds the system that
	/// CheckAnticipationVisuals later stops.
	/// </summary>
	private void StartAntiEffect(ref ParticleSystem aPS, GameObject aEffect) {
		aPS = aEffect.GetComponent<ParticleSystem>();
		if (aPS != null) {
			aPS.Play();
			aPS.enableEmission = true;
		}
	}

	public void AddItToEndFreeSpin(int aValue) {
		// Ignored outside a free-spin run.
		if (mInFreeSpin) {
			mAddItToEndFreeSpin+=aValue;
		}
	}

	public virtual void PrepareFreeSpin() {
		// Blocks the manual spin button for the run. Setup runs only on the first call of a run;
		// for spa, the -100 delay forces FlushBankUpdatesWithDelay to flush even though free spins
		// are active.
		mIgnoreSpinButton = true;
		if (!mInFreeSpin) {
			if (mGameID == "spa") {
				FlushBankUpdates(-100f);
			}
			mAddItToEndFreeSpin = 0;
			mInFreeSpin = true;
		}
	}

	public virtual void DoneFreeSpin() {
		mInFreeSpin = false;
		mFreeSpinWon+= mAddItToEndFreeSpin;
	}

	public void EndFreeSpin() {
		mBottomGUI.AfterFreeSpinCheckAutoSpin ();
	}

	public virtual void StartBonus() {
		mServer.PausePowerUp ();
	}

	public virtual void SymbolPlayOnTile(int aSymbolIndex) {}

	public void CheckFreeSpinAfterMiniGame() {
		// After a mini game, a free-spin run moves on to its next spin; otherwise the HUD decides
		// whether auto spin resumes.
		mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
		if (mFreeSpinCount >= 0) {
			DecrementFreeSpin();
			mBottomGUI.mIsAutoSpinBeforeMiniGame = false;
		} else {
			mBottomGUI.AfterMiniGameCheckAutoSpin ();
		}
	}

	public void EndBonus() {
		// Returns both state machines to idle before the free-spin or auto-spin checks, so a spin
		// they request can pass CanSpin.
		mGameState = GameState.WaitForSpinPress;
		mWinPhase = WinPhase.Wait;

		CheckFreeSpinAfterMiniGame();

		if (mHandleQuestCompletePanel) {
			mHandleQuestCompletePanel = false;
		}
		mServer.ResumePowerUp ();
	}

	public virtual void PlayScatterSfx(int aSymbol) {
	}

	public virtual void OnWinEvent() {
	}

	public void StartJackpot(float aWining)
	{
		if (IsLocalServer()) {
			mBottomGUI.mIsAutoSpinBeforeProgressiveJackpot = mAutoSpinOnOff;
		}
		BottomGui.SetmProgressivJackpotValue (aWining);
		mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
		mPayLineMan.Hide();
		mJPDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.ProgressivJackpotWin, "" + aWining, gameObject, 77);
		mIsProgressiveJackpot = false;
	}

	public void DoneJackpotWinAnim()
	{
		mWinPhase = WinPhase.EndJackpot;
		FlushBankUpdates (0f);
		mJackpotCnt = 6f;
		Sfx.PlaySfx ("Jackpot");
	}
	
	private void SetInitialReelState()
	{
		// Each reel receives the whole initial matrix and picks out its own column.
		int[] init = mServer.GetInitialTiles ();

		for (int i=0; i<mReels.Count; i++)
		{
			mReels[i].SetResults(init, mReels.Count, true);
		}
	}
	
	IEnumerator Start_Spin()
	{
		StartXPEffect ();
		mBottomGUI.SetHudState (BottomGui.SpinState.InSpin);

		if (mOverlayReelSix != null) {
			while (mOverlayReelSix.IsPlayingMovie()) {
				yield return new WaitForSeconds(0.1f);
			}
		}
		SlotZoom.ZoomIn();
		SlotZoom.Spin(true);
		
		GameSpecificStartSpin ();
		
		mNeedToRemoveAllCompound = 0.0001f;
		
		mAnticipationStartReelNdx = -1;
		mScatterDelayReelIndex = -1;
		//SEND THE REELS DELAYED
		for (int i=0; i<mReels.Count; i++)
		{
			if (mReels[i])
			{
				StartCoroutine(mReels[i].Roll(i*0.1f));
			}
		}
		if (mOverlayReelSix != null) {
			mOverlayReelSix.StartSpin();
		}
		
		mForceSpiningReels = 0;
		
		mCheckTime = 0f;
		
		mNeedBigWin = true;
		
		mScatterNdx = -1;

		// Clearing the matrix makes GetWildCountInPayline and CheckScatterStopped see that no
		// result exists yet.
		mWinMtx = null;
		mWinnings.Clear ();

		mLastPowerupMultiplier = 0;

		bool free_spin = false;

		mSpinCntr++;
		mServer.StartSpin(free_spin, mGameID, new SpinResponse(SpinResponse), mBottomGUI.GetBetValue());
		mDoEndSpinAnimsCalled = false;
	}
	
	IEnumerator StopSpin()
	{
		if (mOverlayReelSix != null) {
			int timeout = 0;
			while(!mOverlayReelSix.IsBlank() && timeout < 500) {
				timeout++;
				yield return new WaitForEndOfFrame();
			}
		}
		float wait_time = 0.25f + UnityEngine.Random.value * 0.25f;
		float suspend_time = 0f;
		if (mScatterDelayReelIndex >= 0) {
			for (int i=0; i<mReels.Count; i++) {
				if (i == mScatterDelayReelIndex) {
					// The anticipation delay is 0.7 * 3 / (reels left from the index). On five
					// reels, index 2 gives 0.7 s, index 3 gives 1.05 s and index 4 gives 2.1 s.
					float f = mReels.Count - i;
					suspend_time = 0.7f*(3f/f);
					break;
				}
			}
		}
		for (int i=0; i<mReels.Count; i++) {
			if (mReels[i]) {
				// Index 0 adds no delay. The marker keeps the value of the last delayed reel minus
				// two: with index 2 on five reels it ends at 2, so anticipation starts when reel 2
				// lands. With flags exactly 2, reel 4 is skipped because IsBonusSymbolOnReel5
				// returns false.
				if (mScatterDelayReelIndex > 0 && i >= mScatterDelayReelIndex) {
					if (i == 4 && mScatterDelayType == 2) {
						if (IsBonusSymbolOnReel5()) {
							wait_time += suspend_time;
							mAnticipationStartReelNdx = i-2;
						}
					} else {
						wait_time += suspend_time;
						mAnticipationStartReelNdx = i-2;
					}
				}
				if (i != 0) {
					wait_time += 0.25f + UnityEngine.Random.value * 0.4f;
				}
				mReels[i].DoStop(wait_time);
			}
		}
		if (mOverlayReelSix != null) {
			mOverlayReelSix.StopSpin();
		}
	}
	
	private bool IsBonusSymbolOnReel5()
	{
		return false;
	}
	
	private void DoForceSpiningReels()
	{
		// Applied once per spin, and only while waiting for the reels: reels whose stop multiplier
		// is still at most 1 are raised to 6.
		if (mForceSpiningReels == 1 && mGameState == GameState.SpiningWaitReelsStop) {
			mForceSpiningReels++;
			for (int i=0; i<mReels.Count; i++)
			{
				if (mReels[i] && mReels[i].mPre_Wait_Stop_Mul <= 1f) {
					mReels[i].mPre_Wait_Stop_Mul = 6;
				}
			}
		}
	}

	public void ForceSpiningReels()
	{
		if (mForceSpiningReels == 0) {
			mForceSpiningReels = 1;
		}
	}

	public bool IsReelStopped(int aReelIndex)
	{
		return mReels[aReelIndex].mPre_Wait_Stop_Time <= 0.001f;
	}

	private bool IsReelsReady()
	{
		for (int i=0; i<mReels.Count; i++)
		{
			if (mReels[i].mState != Reel.State.Idle)
			{
				return false;
			}
		}
		return true;
	}
	
	public void RotateTiles()
	{
		for (int i=0; i<mReels.Count; i++)
		{
			mReels[i].RotateTiles();
		}
	}

	private void SpinResponse(int[] aMtx, List<Wining> aWinings, SpinInfo aSpinInfo)
	{
		mWinMtx = aMtx;

		for (int i=0; i<mReels.Count; i++)
		{
			mReels[i].SetResults(aMtx, mReels.Count, false);
		}
		int scatterCount = 0;
		int bonusCount = 0;
		int jackportCount = 0;
		int multiCount = 0;

		mScatterDelayType = 0;

		mWinnings = aWinings;
		if (mWinMtx.Length == 15) {
			for (int i=0; i<mReels.Count-1; i++) {
				for (int j=0; j<mReels[i].mResults.Count; j++) {
					int ndx = mReels[i].mResults[j]; 
					if (LocalServer.mSymbols[ndx].IsScatter()) {
						scatterCount++;
						if (scatterCount == 2) {
							if (mScatterDelayReelIndex < 0) {
								mScatterDelayReelIndex = i+1;
							}
							mScatterDelayType |= 0x01;
						}
					}
					if (LocalServer.mSymbols[ndx].IsBonus()) {
						bonusCount++;
						if (bonusCount == 2) {
							if (mScatterDelayReelIndex < 0) {
								mScatterDelayReelIndex = i+1;
							}
							mScatterDelayType |= 0x02;
						}
					}
					if (LocalServer.mSymbols[ndx].IsJackpot()) {
						jackportCount++;
						if (jackportCount == 3) {
							if (mScatterDelayReelIndex < 0) {
								mScatterDelayReelIndex = i+1;
							}
							mScatterDelayType |= 0x04;
						}
					}
					if (LocalServer.mSymbols[ndx].IsMulti()) {
						multiCount++;
						if (multiCount == 3) {
							if (mScatterDelayReelIndex < 0) {
								mScatterDelayReelIndex = i+1;
							}
							mScatterDelayType |= 0x10;
						}
					}
				}
				// Jackpots count only when they start on reel 0 with exactly one per reel: after
				// each of the first three reels the count must equal the reels seen. Counts 1,1,1
				// reach 3 on reel 2 and set index 3; a miss parks the count at -99, so it never
				// reaches 3.
				if (i < 3 && jackportCount > 0 && jackportCount != (i+1)) {
					jackportCount = -99;
					mScatterDelayType &= ~0x04;
				}
			}
		} else if (mWinMtx[0] == 8 || mWinMtx[6] == 8 || mWinMtx[12] == 8) {
			if (mScatterDelayReelIndex < 0) {
				mScatterDelayReelIndex = mReels.Count-1;
			}
			mScatterDelayType |= 0x02;
		}
		// A win of class 3 delays from the second-to-last reel when nothing else set a delay.
		if (mWinnings.Count > 0 && mScatterDelayReelIndex < 0 && mWinnings.Count > 0 && mWinnings[0].mWinClass == 3) {
			mScatterDelayReelIndex = mReels.Count-2;
			mScatterDelayType |= 0x08;
		}

		mSpinInfo = aSpinInfo;

		StartCoroutine(StopSpin());
		mGameState = GameState.SpiningWaitReelsStop;
		if (mServer.IsLocalServer ()) {
			// Local play adds one free spin per scatter cell: starting with no run, 3 cells give
			// 3; with 2 left, 3 more give 5. Networked play takes the server's count when it is
			// positive or a run is in progress.
			for (int q=0; q<mWinnings.Count; q++) {
				if (mWinnings[q].mScatter != null) {
					if (mFreeSpinCount <= 0) {
						mFreeSpinCount = mWinnings[q].mScatter.Count;
					} else {
						mFreeSpinCount+= mWinnings[q].mScatter.Count;
					}
				}
			}
		} else if (mSpinInfo.mFsNum > 0 || mFreeSpinCount > 0) {
			mFreeSpinCount = mSpinInfo.mFsNum;
		}
	}

	public int GetFreeSpinWon() {
		// Falls back to 3 when the last spin reported no free spins.
		if (mSpinInfo.mFsNum > 0) {
			return mSpinInfo.mFsWon;
		} else {
			return 3;
		}
	}

	public string GetSpriteName(string aName, int aFrame) {
		// Pads frames below 10 to four digits: ("coin", 7) gives "coin_0007" and ("coin", 12)
		// gives "coin_0012".
		string retAnimName = aName;
		retAnimName += "_00";
		if (aFrame < 10) {
			retAnimName += "0";
		}
		retAnimName += aFrame;
		return retAnimName;
	}

	public int GetRandomMaterialIndex()
	{
		int rnd = UnityEngine.Random.Range (0, mRandomSymbolIndex.Count);
		return mRandomSymbolIndex [rnd];
	}

	public int[] GetBonusArray() {
		int[] array = mServer.GetBonusArray();
		return array;
	}

	public int GetBonusLevel(int aBonusValue) {
		// Integer ratio of bonus to bet: below 20 is level 0, below 200 level 1, otherwise 2. With
		// a bet of 50, a bonus of 4000 gives 80, so level 1.
		int li = aBonusValue / mBottomGUI.GetBetValue();
		if (li < 20) {
			return 0;
		} else if (li < 200) {
			return 1;
		} else {
			return 2;
		}
	}
	
	public static void AddCreditsValue(int aValue)
	{
		if (mInstance != null)
		{
			mInstance.mBottomGUI.AddCreditsValue(aValue);
		}
	}

	public static void SetMinimalBet()
	{
		if (mInstance != null)
		{
			mInstance.mBottomGUI.SetBetMinimal();
		}
	}

	public static void SetBet(int bet)
	{
		if (mInstance != null)
		{
			mInstance.mBottomGUI.SetBet(bet);
		}
	}

	public static void SetIgnoreSpinButton(bool aIs)
	{
		// Requires a live instance; unlike the helpers above, this one has no null check.
		mInstance.mIgnoreSpinButton = aIs;
	}

	public static void SetFreeSpinButtonActive(bool aIs)
	{
		mInstance.mFreeSpinButtonActive = aIs;
	}

	public void OnSpinButtonPressed() {
		RequestSpinButtonPressed();
	}

	/// <summary>
	/// True while DoRequestSpinButtonPressed runs, so only one request is in flight.
	/// </summary>
	private bool mDoRequestSpinButtonworking;
	private void RequestSpinButtonPressed() {
		if (!mDoRequestSpinButtonworking) {
			StartCoroutine(DoRequestSpinButtonPressed());
		}
	}

	private IEnumerator DoRequestSpinButtonPressed() {
		// A manual press gives up as soon as it cannot spin, while auto spin keeps polling every
		// 0.1 s. A pending coin-animation flush outside free spins is cancelled and replaced by an
		// immediate flush, then waits 1.5 s if a popup is queued. The delay flag is checked again
		// before pressing.
		mDoRequestSpinButtonworking = true;
		while (mNeedToDelaySpin) {
			if (!mAutoSpinOnOff) {
				mDoRequestSpinButtonworking = false;
				yield break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		while (!CanSpin()) {
			if (!mAutoSpinOnOff) {
				mDoRequestSpinButtonworking = false;
				yield break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		float waitForDialog = 0;
		if (mServer.IsSomePopUpInQueue()) {
			waitForDialog = 1.5f;
		}
		if (mNeedToWaitForCoinAnimation && mFreeSpinCount < 0) {
			if (mFlushBankCoroutine != null) {
				StopCoroutine(mFlushBankCoroutine);
				mFlushBankCoroutine = null;
			}
			mNeedToWaitForCoinAnimation = false;
			mServer.FlushBankUpdates();
			if (!mDoEndSpinAnimsCalled) {
				mServer.EndSpinAnim ();
				mDoEndSpinAnimsCalled = true;
			}
			yield return new WaitForSeconds(waitForDialog);
		}
		while (mNeedToDelaySpin) {
			if (!mAutoSpinOnOff) {
				mDoRequestSpinButtonworking = false;
				yield break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		OnSpinButtonPressedProtected ();
		mDoRequestSpinButtonworking = false;
	}

	public bool CanSpin() {
		// Spinning needs the button not ignored, the free-spin button armed during free spins, and
		// an effective phase of Wait.
		WinPhase wp = mWinPhase;
		if (mWinPhase == WinPhase.EndEnvironmentAnim) {
			wp = WinPhase.Wait;
		}
		if (mWinPhase == WinPhase.EndScatterShow) {
			wp = WinPhase.Wait;
		}
		if (mIgnoreSpinButton ||
			(mFreeSpinCount >= 0 && !mFreeSpinButtonActive) 
			|| wp != WinPhase.Wait) {
			return false;
		} else {
			return true;
		}
	}

	public void OnSpinButtonPressedProtected() {
		// CanSpin is checked again because conditions may have changed since the request started.
		mBottomGUI.StartBoostFirst ();

		if (!CanSpin ()) {
			return;
		}
		mWinPhase = WinPhase.Wait;
		
		// Without coins for the stake outside free spins, auto spin stops; networked play raises
		// the gold purchase event and aborts, while local play continues.
		if (mFreeSpinCount < 0 && UserData.GetUserCoins () < Convert.ToInt64(mBottomGUI.GetStakeValue())) {
			mBottomGUI.AutoSpinStop(true, false);
			if (!mServer.IsLocalServer()) {
				int which_function = 0;
				if (mGameID == "dragon") {
					which_function = 39;
				}
				OWEventManager.Instance.RaiseEvent(OWEvent.GOLD_BUY, new Vector2(BottomGui.mInstance.GetLinesValue(), which_function));
				return;
			}
		}
		
		// A win display with no feature still pending is dropped so the new spin can start.
		if (mGameState == GameState.ShowWinings && 
		    mScatterNdx < 0 && mBonusNdx < 0 && mJackpotNdx < 0 && mMultiplierNdx < 0
		    && mWinPhase != WinPhase.Start) {
			mGameState = GameState.WaitForSpinPress;
			AnimationBg.setAnimIdle();
		}
		
		if (mGameState == GameState.WaitForSpinPress)
		{
			mPayLineMan.Hide();
			if (mFreeSpinCount < 0) {
				// The stake is charged as a negative credit change; free spins only disarm their
				// button.
				int gBanKStake = -mBottomGUI.GetStakeValue();
				
				mBottomGUI.AddCreditsValue(gBanKStake);
			} else {
				if (mFreeSpinButtonActive) {
					mFreeSpinButtonActive = false;
				}
			}
			if (mNeedToCancelFadeAll) {
				CancelFadeAll();
			}
			StartCoroutine( Start_Spin() );
			mGameState = GameState.SpiningWaitForServer;
		}
		else
		{
			// Pressed during a spin, the button acts as a request to stop the reels early.
			ForceSpiningReels();
		}
	}
	
	public void OnPlineCountChange(int aCount) {
		// Line changes are accepted only while idle and not blocked.
		if(mIgnoreSpinButton || mGameState != GameState.WaitForSpinPress)
		{
			return;
		}
		mServer.SetPayLineCount(aCount);
		mPayLineMan.ShowActives(aCount, 1);
	}

	public void OnSpinButtonAutoSpin(bool aOnOff) {
		mAutoSpinOnOff = aOnOff;
		if (mAutoSpinOnOff) {
			RequestSpinButtonPressed();
		}
	}

	/// <summary>
	/// Effect registered for a symbol: a prefab resource name, a type and an offset from the tile
	/// centre.
	/// </summary>
	public class EffectInfo {
		public int mType;
		public string mName;
		public Vector3 mOffset;
		public EffectInfo(int aType, string aName, Vector3 aOffset) {
			mType = aType;
			mName = aName;
			mOffset = aOffset;
		}
	}

	/// <summary>
	/// One queued effect: mDelay counts down to spawning, then mPlayer holds the spawned object
	/// until it is destroyed.
	/// </summary>
	public class EffectPlayerInfo {
		public EffectInfo mEffectInfo;
		public int mSymbol;
		public int mPayLine;
		public int mNdx;
		public EffectDoneCallback mEffectDoneCallback;
		public float mDelay;
		public GameObject mPlayer;
	}

	public void AddEffect2Symbol(int aSymbol, int aType, string aName, Vector3 aOffset) {
		EffectInfo e = new EffectInfo(aType, aName, aOffset);
		// Dictionary.Add throws on a symbol that is already registered.
		mEffectInfo.Add(aSymbol, e);
	}

	public bool IsSymbolEffect(int aSymbol) {
		return mEffectInfo.ContainsKey(aSymbol);
	}

	public void PlaySymbolEffect(int aSymbol, int aPayLine, int aNdx, EffectDoneCallback aEffectDoneCallback, float aDelay) {
		// Symbols without a registered effect are ignored, and their callback is never called.
		if (IsSymbolEffect(aSymbol)) {
			EffectPlayerInfo ei = new EffectPlayerInfo();
			ei.mEffectInfo = mEffectInfo[aSymbol];
			ei.mSymbol = aSymbol;
			ei.mPayLine = aPayLine;
			ei.mNdx = aNdx;
			ei.mEffectDoneCallback = aEffectDoneCallback;
			ei.mDelay = aDelay;
			mEffectPlayerInfo.Add(ei);
		}
	}

	public void KillSymbolEffect(int aSymbol) {
	}

	public int GetWinSymbol(int aPayLine, int aNdx) {
		// Cell index is payline row * reel count + reel.
		return mWinMtx[LocalServer.GetPayLines()[aPayLine][aNdx]*mReels.Count + aNdx];
	}

	public void RemoveAllCompound() {
		for (int i=0; i<mReels.Count; i++) {
			mReels[i].RemoveAllCompound();
		}
	}

	public void ShowTileFrames(int aPayLine, int aCount, bool aDirection) {
		// A negative payline clears every frame. Otherwise frames are added along the line and
		// each tile gets a dot linking it to the previous one. After the winning tiles, the tile
		// on reel aCount is linked as well. In fade-all mode every reel is framed and no dots are
		// added.
		if (aPayLine < 0) {
			for (int i=0; i<mReels.Count; i++) {
				mReels[i].RemoveTileFrames();
			}
		} else {
			if (mNeedToCancelFadeAll) {
				aCount = mReels.Count;
			}
            GameObject prevTile = null;
            for (int i = 0; i < aCount; i++)
            {
                int ndx;
                if (aDirection)
                {
                    ndx = i;
                }
                else
                {
                    ndx = mReels.Count - i - 1;
                }
                int j = LocalServer.GetPayLines()[aPayLine][ndx] + 1;
                mReels[ndx].AddTileFrame(j);
                Tile t = mReels[ndx].mTiles[j].GetComponent<Tile>();
                if (!mNeedToCancelFadeAll && prevTile != null && t != null)
                    t.AddDot(prevTile);
                prevTile = mReels[ndx].mTiles[j];
            }
            if (!mNeedToCancelFadeAll && aCount < mReels.Count && prevTile != null)
            {
                int j = LocalServer.GetPayLines()[aPayLine][aCount] + 1;
                Tile t = mReels[aCount].mTiles[j].GetComponent<Tile>();
                if(t != null)
                    t.AddDot(prevTile);
            }
		}
	}
	
	private string GetPrintStr(int aColumn, int aPrev, int aAct, int aNext) {
		// Builds a two-letter code from payline rows: the first letter compares with the previous
		// row, the second with the next, with "a", "f" and "k" for lower, higher and equal. With
		// no previous row, the first letter is "k"; with no next row before column 4, the first
		// comparison is mirrored. (-1, 1, 2) gives "ka".
		if (aPrev < 0) {
			if (aAct < aNext) {
				return "ka";
			} else if (aAct > aNext) {
				return "kf";
			} else {
				return "kk";
			}
		} else {
			string retStr;
			if (aAct < aPrev) {
				retStr = "a";
			} else if(aAct > aPrev) {
				retStr = "f";
			} else {
				retStr = "k";
			}
			if (aNext < 0) {
				if (aColumn < 4) {
					if (aAct < aPrev) {
						retStr += "f";
					} else if(aAct > aPrev) {
						retStr += "a";
					} else {
						retStr += "k";
					}
				} else {
					retStr += "k";
				}
			} else if (aAct < aNext) {
				retStr += "a";
			} else if(aAct > aNext) {
				retStr += "f";
			} else {
				retStr += "k";
			}
			return retStr;
		}
	}

	public bool AnimateSymbolOnReel(int aReelIndex, int aNdx) {
		// Row count is the matrix length over the reel count (15 / 5 = 3); every row of the reel
		// holding aNdx is animated with no delay.
		int wslr = mWinMtx.Length/mReels.Count;
		bool ret = false;
		for (int i=0; i<wslr; i++) {
			int bi = aReelIndex+mReels.Count*i;
			if (mWinMtx[bi] == aNdx) {
				PlayOneWinAnim(aReelIndex, i, true, 0f);
				ret = true;
			}
		}
		return ret;
	}

	public void CheckScatterStopped(int aReelIndex, int aNdx) {
		// Walks the cells of one reel by stepping the reel count. Rows 0 and 1 are swapped before
		// being passed as the effect's payline index, and the sound plays once per matching cell.
		if (mWinMtx != null) {
			int i = aReelIndex;
			while (i < mWinMtx.Length) {
				if (mWinMtx[i] == aNdx) {
					int ndx = i/mReels.Count;
					if (ndx == 0) {
						ndx = 1;
					} else if (ndx == 1) {
						ndx = 0;
					}
					PlaySymbolEffect(aNdx, ndx, i%mReels.Count, null, 0f);
					PlayOneWinAnim(i % mReels.Count, i / mReels.Count, false);
					PlayScatterSfx(aNdx);
				}
				i+=mReels.Count;
			}
		}
	}

	public void StartRotEffect(int aPayLine, int aPLCount, 
	                           REType aType, int aCount, 
	                           bool aScale) {

		for (int i=0; i<aPLCount; i++) {
			int j = LocalServer.GetPayLines()[aPayLine][i]+1; 
			mReels[i].RotEffect(j, aType, aCount, aScale);
		}
	}

	public bool IsPlayingRotEffect(int aPayLine, int aCount) {
		for (int i=0; i<aCount; i++) {
			int j = LocalServer.GetPayLines()[aPayLine][i]+1; 
			if (mReels[i].IsRotEffect(j)) {
				return true;
			}
		}
		return false;
	}

	public void FlushBankUpdates(float aDelay = 0) {
		// While a flush is running, later calls, including their delays, are dropped.
		if (mFlushBankCoroutine == null) {
			mFlushBankCoroutine = FlushBankUpdatesWithDelay(aDelay);
			StartCoroutine(mFlushBankCoroutine);
		}
	}
	
	private IEnumerator FlushBankUpdatesWithDelay(float aDelay) {
		// A positive delay is waited first. Outside free spins, or when forced with a delay of -99
		// or less, the queued coin animation plays (1.2 s) or a 0.6 s pause passes. The bank is
		// flushed unless a spin request already did it, and spin animations end 1 s later unless
		// forced. During free spins a normal delay does nothing.
		if (aDelay > 0) {
			yield return new WaitForSeconds(aDelay);
		}
		if (mFreeSpinCount < 0 || aDelay <= -99f) {
			mNeedToWaitForCoinAnimation = true;
			if (isNeedTriggerAddCoinAnimation) {
				isNeedTriggerAddCoinAnimation = false;
				Sfx.PlaySfx("AddToWin");
				mBottomGUI.TriggerCoinAnimation();
				yield return new WaitForSeconds(1.20f);
			} else {
				yield return new WaitForSeconds(0.6f);
			}
			if (mNeedToWaitForCoinAnimation) {
				mServer.FlushBankUpdates();
			}
			if (!mDoEndSpinAnimsCalled && aDelay > -99f) {
				yield return new WaitForSeconds(1f);
				DoEndSpinAnims ();
			}
			mNeedToWaitForCoinAnimation = false;
		}
		mFlushBankCoroutine = null;
	}

	private void StartXPEffect() {
		// Only outside free spins; the XP bank update is flushed 1.1 s later, timed after the
		// flying XP objects.
		if (mFreeSpinCount < 0) {
			MyTools.AddChildPrefab(null, "Prefabs/FlyingXPObject_Root_test");
			MyTools.AddChildPrefab(null, "Prefabs/FlyingXPObject_Root_test2");
			StartCoroutine(FlushXP());
		}
	}

	private IEnumerator FlushXP() {
		yield return new WaitForSeconds(1.1f);
		mServer.FlushBankUpdateXP();
	}

	public void TriggerAddCoinAnimation(bool anIsNeedTriggerAddCoinAnimationWithBank = false) {
		// true defers the coin animation to the next bank flush; false plays it now and cancels
		// any deferred one.
		if (anIsNeedTriggerAddCoinAnimationWithBank) {
			isNeedTriggerAddCoinAnimation = true;
		} else {
			isNeedTriggerAddCoinAnimation = false;
			Sfx.PlaySfx("AddToWin");
			mBottomGUI.TriggerCoinAnimation();
		}
	}

	/// <summary>
	/// While true, spin requests wait or, without auto spin, give up.
	/// </summary>
	public bool mNeedToDelaySpin;

	public static void OnError(int aType, String aErrorString) {
		// aType is not used; the message is shown on this game's object.
		if (mInstance != null) {
			InGameGui.SystemMessageActivate(mInstance.gameObject, aErrorString);
		}
	}

	public void SystemMessageEnd() {
		mInstance.mBottomGUI.OnClickBack ();
	}

	public static void InitBoostInfo() {
		mBoostInfo.Clear ();
	}

	public static void AddBoostInfo(String aId, long aCount) {
		// The type comes from the id's "-cb-" or "-xpb-" marker, then two numbers are parsed in
		// order. For "sky:pup-cb-10-20s" this gives Coin, multiplier 10 and lifetime 20.
		BoostInfo bi = new BoostInfo ();
		bi.mId = aId;
		bi.mCount = aCount;
		if (aId.IndexOf ("-cb-") >= 0) {
			bi.mType = BoostInfo.Type.Coin;
		} else if (aId.IndexOf ("-xpb-") >= 0) {
			bi.mType = BoostInfo.Type.XP;
		}
		bi.mMultiplier = 0;
		int q = GetNumber (aId, 0, ref bi.mMultiplier);
		bi.mLifeTime = 0;
		GetNumber (aId, q, ref bi.mLifeTime);
		mBoostInfo.Add (bi);
	}

	public static void InitBoostInfo(String aId, String aType, int aMultiplier, int aLifeTime, String aDesc) {
		BoostInfo bi = new BoostInfo ();
		bi.mId = aId;
		if (aType == "cb") {
			bi.mType = BoostInfo.Type.Coin;
		} else if (aType == "xpb") {
			bi.mType = BoostInfo.Type.XP;
		}
		bi.mCount = 0;
		bi.mMultiplier = aMultiplier;
		bi.mLifeTime = aLifeTime;
		bi.mDesc = aDesc;
		mBoostInfo.Add (bi);
	}

	public static void SetBoostCount(String aId, long aCount) {
		// Unknown ids are ignored; a match also refreshes the HUD's boost spot.
		for (int q=0; q<mBoostInfo.Count; q++) {
			if (mBoostInfo[q].mId == aId) {
				mBoostInfo[q].mCount = aCount;
				if (BottomGui.mInstance != null) {
					BottomGui.mInstance.SetBoostSpot();
				}
				return;
			}
		}
	}

	public static void Vibrate() {
		Handheld.Vibrate ();
	}

	private static int GetNumber(String aStr, int aStart, ref int aNumber) {
		// Skips characters until digits start and stops at the first non-digit after a positive
		// value. That stop still multiplies by 10, so the result is divided back. In "-cb-10-20s"
		// from 0: digits give 10, the dash makes 100, so the result is 10 and the returned index
		// points at the dash. From there "20" then "s" gives 200, so the result is 20.
		int q = aStart;
		int w = 0;
		while (q < aStr.Length) { 
			w*=10;
			String iStr = aStr.Substring(q, 1);
			if (iStr == "0"){
				w+=0;
			} else if (iStr == "1"){
				w+=1;
			} else if (iStr == "2"){
				w+=2;
			} else if (iStr == "3"){
				w+=3;
			} else if (iStr == "4"){
				w+=4;
			} else if (iStr == "5"){
				w+=5;
			} else if (iStr == "6"){
				w+=6;
			} else if (iStr == "7"){
				w+=7;
			} else if (iStr == "8"){
				w+=8;
			} else if (iStr == "9"){
				w+=9;
			} else {
				if (w > 0) {
					break;
				}
			}
			q++;
		}
		aNumber = w/10;
		return q;
	}

	public static void LoadBaseSfx() {
		// Static flag, so the common sounds are registered once per process.
		if (!BaseSfxLoaded) {
			BaseSfxLoaded = true;
			Sfx.CreateSfxPlayer("sfx/Common/");
			Sfx.AddSfx ("Button", "button", true, false);
			Sfx.AddSfx ("ButtonBet", "Bet", true, false);
			Sfx.AddSfx ("ButtonLines", "Lines", true, false);
			Sfx.AddSfx ("AddToWin", "magic_shimmer_01", true, false);
			Sfx.AddSfx ("Kaching", "score_letter_01", true, false);
			Sfx.AddSfx ("Win_Free", "win_free", true, false);
			Sfx.AddSfx ("Win_Bonus", "win_bonus", true, false);
			Sfx.AddSfx ("Anticipation", "anticipation", false, false);
			Sfx.AddSfx ("WinCountUp", "win-sound", false, false);
			Sfx.AddSfx ("MagicCoins", "collecting-magic-coins-3", false, false);
		}
	}

	#region kezi progress bary
	private JackpotUI mJackpotUI;
	/// <summary>
	/// Instantiates the jackpot panel under GUIRoot; ShowJackpot relies on it.
	/// </summary>
	private void AddJacpotPanel()
	{
		GameObject panel = MyTools.AddChildPrefab(GUIRoot, "Prefabs/AnchorJackpot");
		mJackpotUI = panel.GetComponent<JackpotUI>();
	}

	public void ShowJackpot(float aJackpot)
	{
		mJackpotUI.SetJackpot(aJackpot);
	}
	#endregion

	public void ReelWarp(int aTileNdx) {
		if (mOverlayReelSix != null) {
			mOverlayReelSix.ReelWarp(aTileNdx);
		}
	}

	public void StartBigWin() {
		// Pauses powerups and blocks the spin button until EndBigWin.
		mServer.PausePowerUp ();
		mIgnoreSpinButton = true;
	}

	public void EndBigWin() {
		// Restores the payline display, queues the coin animation and flushes the bank after 0.6
		// s.
		mPayLineMan.ShowWin (mWinnings, mBonusNdx >= 0 || mMultiplierNdx >= 0);
		mServer.ResumePowerUp ();
		mIgnoreSpinButton = false;
		TriggerAddCoinAnimation(true);
		FlushBankUpdates(0.6f);
		BottomGui.mInstance.AfterBigWinCheckAutoSpin ();
	}

	public void SlotZoomGoOut () {
		if (PastryBigWin.mInstance != null) {
			PastryBigWin.mInstance.SzakacsGoOut (0.3f, false, false);
		}
	}

	public void SlotZoomGoBase () {
		if (PastryBigWin.mInstance != null) {
			PastryBigWin.mInstance.SzakacsGoIn ();
		}
	}

	public void SlotZoomOut() {
		if (BottomGui.mInstance != null) {
			BottomGui.mInstance.SetSpinCanvasPosition (false);
		}
	}

	public void SlotZoomBase() {
		if (BottomGui.mInstance != null) {
			BottomGui.mInstance.SetSpinCanvasPosition (false);
		}
	}

	public void AddSticker(int aReelNdx, int aTileNdx, 
	                        String aStickerId, String aBitmapName, UIAtlas aAtlas, 
	                        int aRenderQueue, Vector3 aScale) 
	{
		// Tile index is the row plus one, as elsewhere in this class.
		TileBase tb = mReels[aReelNdx].mTiles[aTileNdx+1].GetComponent<TileBase>();
		tb.AddSticker(aStickerId, aBitmapName, aAtlas, aRenderQueue, aScale);
	}

	public virtual void HandleOnClickCanvas(int aI, int aJ) {
	}

	public virtual void StartMultiplier() {
	}

	public virtual void DoMultiplier() {
	}

	public virtual void StartCascade() {
	}

	public virtual void DoCascade() {
	}

	public void EndCascade() {
		// Ends the cascade like a finished win display, moving a free-spin run on to its next
		// spin.
		mWinPhase = WinPhase.Wait;
		mGameState = GameState.WaitForSpinPress;
		if (mFreeSpinCount >= 0) {
			DecrementFreeSpin();
		}
	}

	public virtual void TrailSegmentLeft(GameObject aGameObject, int aTrailSegmentIndex, int aWinNum, Color aColor) {
	}

	public static UIAtlas GetUIAtlas(String aName) {
		// Null when the resource is missing or carries no UIAtlas.
		UIAtlas ret = null;
		GameObject go = MyTools.GetResource(aName, typeof(GameObject)) as GameObject;
		if (go != null) {
			ret = go.GetComponent<UIAtlas>();
		}
		return ret;
	}
}
