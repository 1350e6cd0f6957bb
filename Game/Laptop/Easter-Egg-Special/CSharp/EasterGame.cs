/*
 * Runs the Easter slot machine on top of DGame. It registers its sounds, reacts to the reel,
 * payline and free-spin hooks of the base class, and runs small per-frame state machines from
 * Update. Payline animation is gated by mState, which DoIsAnimatingPayLine reads to tell the base
 * class whether it must keep waiting for a big win, symbol effects or tile animation. Free-spin
 * start and end each run two phases: phase 1 opens a popup and tweens the camera, and phase 2
 * waits until PopUpEnd clears mDialogOn. The bonus mini game is entered through StartBonus and
 * left through the static EndEasterMini, which relies on mInstance being set in Awake.
 */
using UnityEngine;

public class EasterGame : DGame
{
	/// <summary>
	/// Says which animation or mode owns the game. BigWin and PLEffect make DoIsAnimatingPayLine
	/// report busy, and MiniGameA is the only state EndEasterMini acts on.
	/// </summary>
	private enum State
	{
		NOP,
		PLEffect,
		MiniGameA,
		BigWin,
	}

	public GameObject				EasterMini;
	public GameObject				Konveyor;
	public GameObject				Flutty;

	State							mState = State.NOP;

	float							mAnimCnt = 0;
	int								mPLAnimPhase = 0;
	int								mPLAPayLine = 0;
	int								mPLACount = 0;
	/// <summary>
	/// Handle of the looping spin sound. It is stopped when the last reel stops.
	/// </summary>
	int								mSpinHandler = 0;
	/// <summary>
	/// mSpinTime and mSpinPhase delay the spin loop: ReelStartSound sets phase 1, and Update starts
	/// the loop once 0.42 s have passed.
	/// </summary>
	float							mSpinTime = 0;
	int								mSpinPhase = 0;
	/// <summary>
	/// Number of symbol effects still running on the current payline. It goes up for each effect
	/// started and down in MyEffectDoneCallback.
	/// </summary>
	int								mPLEffectCnt = 0;
	
	/// <summary>
	/// Set while a free-spin popup is open and cleared by PopUpEnd. Phase 2 of both free-spin
	/// sequences waits on it.
	/// </summary>
	bool							mDialogOn = false;
	float							mCnt = 0;

	/// <summary>
	/// 0 means idle, 1 opens the popup on the next Update, and 2 waits for the popup to close.
	/// </summary>
	int								mPrepareFreeSpinPhase = 0;
	int                             mEndFreeSpinPhase = 0;
	/// <summary>
	/// Camera local position captured in Start. Free-spin start moves the camera 5 units back along
	/// z from here, and free-spin end returns it here.
	/// </summary>
	Vector3							mCameraStartPos = new Vector3();

	bool							mIsFlutty = false;
	float							mFluttyTime = 0f;

	/// <summary>
	/// Public so the mini game can mute and restore these loops by handle.
	/// </summary>
	public int						mMusicSfxHandler = -1;
	public int						mConveyorSfxHandler = -1;

	/// <summary>
	/// Single live instance, set in Awake and cleared in OnDestroy. The static EndEasterMini and
	/// the mini-game scripts reach the game through it.
	/// </summary>
	public static EasterGame		mInstance = null;

	void OnDestroy ()
	{
		mInstance = null;
		GameDestroy ();
	}

	void Awake ()
	{
		mInstance = this;
		mGameID = "easter";
		mAtlas = GetUIAtlas ("Atlases/SM_easter_Anims");

		base.Awake ();

		LoadBaseSfx ();
		Sfx.CreateSfxPlayer ("sfx/easter/");
		Sfx.AddSfx ("SpinStart", "easter-spin-start", true, false, false);
		Sfx.AddSfx ("SpinStop", "easter-spin-end", true, false, false);
		Sfx.AddSfx ("Spin", "easter-spin-loop", true, true, false);
		Sfx.AddSfx ("Music", "music", true, true, true);
		Sfx.AddSfx ("Tweet", "tweet", true, false, false);
		Sfx.AddSfx ("Csip1", "csip1", true, false, false);
		Sfx.AddSfx ("Csip2", "csip2", true, false, false);
		Sfx.AddSfx ("Csip3", "csip3", true, false, false);
		Sfx.AddSfx ("Csip4", "csip4", true, false, false);
		Sfx.AddSfx ("Csip5", "csip5", true, false, false);
		Sfx.AddSfx ("Csip6", "csip6", true, false, false);
		Sfx.AddSfx ("Egg1", "egg1", true, false, false);
		Sfx.AddSfx ("Egg2", "egg2", true, false, false);
		Sfx.AddSfx ("Egg3", "egg3", true, false, false);
		Sfx.AddSfx ("Egg4", "egg4", true, false, false);
		Sfx.AddSfx ("Egg5", "egg5", true, false, false);
		Sfx.AddSfx ("Reward", "reward", true, false, false);
		Sfx.AddSfx ("EggBonus", "eggbonus", true, true, true);
		Sfx.AddSfx ("Win2", "win2", true, false, false);
		Sfx.AddSfx ("Win3", "win3", true, false, false);
		Sfx.AddSfx ("Win4", "win4", true, false, false);
		Sfx.AddSfx ("Win5", "win5", true, false, false);
		Sfx.AddSfx ("Conveyor", "conveyor_loop", true, true, true);
		Sfx.AddSfx ("Magic", "magical-shimmer", true, false, false);
		Sfx.AddSfx ("MagicB", "magic2", true, false, false);
		Sfx.AddSfx ("BigWin", "crowd-distant", true, false, false);
		Sfx.AddSfx ("Fall", "rise-fall", true, false, false);
		Sfx.AddSfx ("Break", "wood-break", true, false, false);
		Sfx.AddSfx ("StartFree", "popup-2", true, false, false);
		Sfx.AddSfx ("StartBonusGame", "popup-1", true, false, false);
		Sfx.AddSfx ("ConveyorWork", "futoszalag", true, false, false);
		mSpinPhase = 0;
		mPLEffectCnt = 0;
		mDialogOn = false;
		mPrepareFreeSpinPhase = 0;
		mEndFreeSpinPhase = 0;
	}

	void Start ()
	{
		base.Start ();
		mState = State.NOP;
		mCameraStartPos = GetMyMainCamera ().gameObject.transform.localPosition;
		mMusicSfxHandler = Sfx.PlaySfx ("Music");
		mConveyorSfxHandler = Sfx.PlaySfx ("Conveyor");
		mIsFlutty = false;
	}

	void OnDisable ()
	{
		// Unregisters every sound loaded from the folder given to CreateSfxPlayer in Awake.
		Sfx.RemoveAllSfxByPath ("sfx/easter/");
	}

	void Update ()
	{
		base.Update ();

		if (mPrepareFreeSpinPhase > 0)
		{
			DoPrepareFreeSpinPhase ();
		}

		if (mEndFreeSpinPhase > 0)
		{
			DoEndFreeSpinPhase ();
		}

		if (mSpinPhase > 0)
		{
			mSpinTime += Time.deltaTime;
			// Example: the start sound plays at t=0 and the loop starts on the first frame at or
			// after 0.42 s. Resetting the phase to 0 keeps the loop from starting twice.
			if (mSpinTime >= 0.42f)
			{
				mSpinHandler = Sfx.PlaySfx ("Spin");
				mSpinPhase = 0;
			}
		}

		if (mIsFlutty)
		{
			mFluttyTime += Time.deltaTime;
			// Flutty stays visible for just over 2.7 s after a click, then hides.
			if (mFluttyTime > 2.7f)
			{
				mIsFlutty = false;
				Flutty.SetActive(false);
			}
		}
	}

	public void BigWinEnd ()
	{
		mState = State.NOP;
		EndBigWin ();
	}

	public void ColliderClicked (int aId)
	{
		// Clicks while Flutty is showing are ignored, so the timer is not restarted.
		if(!mIsFlutty)
		{
			mIsFlutty = true;
			Flutty.SetActive(true);
			mFluttyTime = 0f;
			Sfx.PlaySfx("Fall");
		}
	}

	public override void PlayScatterSfx (int aSymbol)
	{
		// Symbol 9 plays one sound, 10 and 11 share another, and any other symbol is silent.
		if(aSymbol == 9)
		{
			Sfx.PlaySfx("Tweet");
		}
		else if(aSymbol == 10 || aSymbol == 11)
		{
			Sfx.PlaySfx("MagicB");
		}
	}

	public override void DoAnimatePayLine (int aPayLine, int aCount, Wining aWin, bool aMore)
	{
		if(Konveyor != null)
		{
			Konveyor.SendMessage("PleaseGenerateItASAP", aWin.mSymbol, SendMessageOptions.DontRequireReceiver);
		}

		// mNeedBigWin is cleared here so the big win starts once. The state stays BigWin, which
		// keeps DoIsAnimatingPayLine true until BigWinEnd resets it.
		if (IsBigWin () && mNeedBigWin)
		{
			Debug.Log("------     Big    Win     -----------");
			mNeedBigWin = false;
			mState = State.BigWin;
			mPayLineMan.HideAll();
			StartBigWin();
			EasterBigWin.mInstance.BigWinStart(gameObject, (int)mAllWin);
			Sfx.PlaySfx ("Win5");
		}
		else 
		{
			// One effect is started for each payline position that shows the winning symbol or the
			// wild, staggered by 0.1 s per position (positions 0 to 4 start at 0, 0.1 … 0.4 s).
			// Each effect adds one to mPLEffectCnt, and its callback takes one away.
			if(IsSymbolEffect(aWin.mSymbol))
			{
				PlayWinAnimOnPayLine (aPayLine, aCount, aWin.mDirection);
				mState = State.PLEffect;
				mPLEffectCnt = 0;

				for(int i = 0; i<aWin.mCount; ++i)
				{
					int s = GetWinSymbol(aWin.mPayline, i);

					if(s == aWin.mSymbol)
					{
						++mPLEffectCnt;
						PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, i, MyEffectDoneCallback, (float)i * 0.1f);
					}
					else if(s == LocalServer.GetWildIndex())
					{
						++mPLEffectCnt;
						PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, i, MyEffectDoneCallback, (float)i * 0.1f);
					}
				}
			}
			else
			{
				PlayWinAnimOnPayLine (aPayLine, aCount, aWin.mDirection);

				int wildCnt = 0;
				// Wilds are counted only on paying lines. When a line mixes wilds with a regular
				// symbol, CompoundIt uses the id of the non-wild symbol found there.
				if(aWin.mWin > 0)
					wildCnt = GetWildCountInPayline(aPayLine, aCount, 8, true);

				if(wildCnt > 0 && wildCnt < aCount)
				{
					int si = GetNoWildInPayline(aPayLine, aCount, 8, true);
					CompoundIt(aPayLine, aCount, 8, "symbol_wild", LocalServer.mSymbols [si].mId, "symbol_wildfade", true);
				}
			}

			// Only the last line of a sequence plays the line-length sound, e.g. aCount 3 plays
			// "Win3". Sounds are registered only for counts 2 to 5.
			if(!aMore)
				Sfx.PlaySfx ("Win" + aCount);
		}
	}

	public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
	{
		--mPLEffectCnt;
	}

	/// <summary>
	/// The base class polls this and keeps waiting while it returns true.
	/// </summary>
	public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
	{
		if(mState == State.BigWin)
		{
			return true;
		}

		if(mState == State.PLEffect)
		{
			// All effects have reported back, so the state returns to NOP and the payline counts
			// as finished.
			if(mPLEffectCnt <= 0)
			{
				mState = State.NOP;
				return false;
			}
			
			return true;
		}

		//default    Win   Animation   Playing
		bool r = IsPlayingTileAnim (aPayLine, aCount, true);
		// Compound sprites set up in DoAnimatePayLine are removed once the tile animation ends.
		if(!r) RemoveAllCompound();
		return r;
	}

	public override void ReelStartSound()
	{
		Sfx.PlaySfx ("SpinStart");
		
		mSpinTime = 0f;
		mSpinPhase = 1;
	}
	
	public override void ReelStopped (int aReelIndex)
	{
		base.ReelStopped(aReelIndex);

		CheckScatterStopped(aReelIndex, 9);
		CheckScatterStopped(aReelIndex, 10);
		CheckScatterStopped(aReelIndex, 11);

		// The spin loop stops only on the last reel, while every reel plays its own stop sound.
		if (aReelIndex == mReels.Count - 1) 
		{
			Sfx.StopSfx(mSpinHandler);
		}

		Sfx.PlaySfx ("SpinStop");
	}

	public override void PrepareFreeSpin ()
	{
		if(Konveyor != null)
		{
			Konveyor.SendMessage("PleaseGenerateItASAP", 9, SendMessageOptions.DontRequireReceiver);
		}

		// Set before the base call so the popup sequence begins on the next Update.
		mPrepareFreeSpinPhase = 1;
		base.PrepareFreeSpin ();
	}
	
	public override void DoneFreeSpin ()
	{
		base.DoneFreeSpin ();
		// Spin input is blocked while the end popup shows. DoEndFreeSpinPhase unblocks it when the
		// popup closes.
		mIgnoreSpinButton = true;
		mEndFreeSpinPhase = 1;
	}

	public override void StartBonus()
	{
		base.StartBonus();
		EasterMini.SetActive(true);
		mPayLineMan.Hide();
		mState = State.MiniGameA;
		mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
		mPayLineMan.Hide();
	}

	public static void EndEasterMini()
	{
		// The state check makes repeat calls do nothing once the bonus has ended.
		if (mInstance.mState == State.MiniGameA) {
			mInstance.EndBonus();
			mInstance.mState = State.NOP;
			mInstance.EasterMini.SetActive(false);
		}
	}
	
	void DoPrepareFreeSpinPhase() 
	{
		if (mPrepareFreeSpinPhase == 1) 
		{
			mDialogOn = true;
			InGameGui.PopUpTableActivate(InGameGui.PopUpState.EasterFreeSpinStart, "" + GetFreeSpinWon(), gameObject, 10);
			mPrepareFreeSpinPhase++;
			mCnt = 0f;

			Vector3 pos = mCameraStartPos;
			// The camera moves 5 units back along local z over 1 s.
			pos.z -= 5f;

			iTween.MoveTo(GetMyMainCamera().gameObject, iTween.Hash("x", pos.x,
			                                                "y", pos.y,
			                                                "z", pos.z,
			                                                "time", 1.0f,
			                                                "easetype", iTween.EaseType.easeInOutSine,
			                                                "islocal", true));
		}
		else if (mPrepareFreeSpinPhase == 2)
		{
			// Polled every frame until PopUpEnd clears mDialogOn. Then spin input is unblocked and
			// the free-spin scene starts.
			if (!mDialogOn)
			{
				mIgnoreSpinButton = false;
				mPrepareFreeSpinPhase = 0;
				BottomGui.FreeSpinButtonBlinkStart();
				EasterFreeSpin.mInstance.FreeSpinStart();
			}
		}
	}

	void DoEndFreeSpinPhase()
	{
		if (mEndFreeSpinPhase == 1) 
		{
			mDialogOn = true;
			InGameGui.PopUpTableActivate(InGameGui.PopUpState.EasterFreeSpinEnd, "" + mFreeSpinWon, gameObject, 1);
			mEndFreeSpinPhase++;
			mCnt = 0f;

			iTween.MoveTo(GetMyMainCamera().gameObject, iTween.Hash("x", mCameraStartPos.x,
			                                                "y", mCameraStartPos.y,
			                                                "z", mCameraStartPos.z,
			                                                "time", 1.0f,
			                                                "easetype", iTween.EaseType.easeInOutSine,
			                                                "islocal", true));

			EasterFreeSpin.mInstance.FreeSpinEnd();
		}
		else if (mEndFreeSpinPhase == 2)
		{
			if (!mDialogOn)
			{
				mEndFreeSpinPhase = 0;
				mIgnoreSpinButton = false;
				// Winnings are added and the base free-spin mode ends only after the player closes
				// the end popup.
				AddFreeSpinWon();
				EndFreeSpin();
			}
		}
	}

	public void PopUpEnd(int aId)
	{
		// Id 77 ends the jackpot dialog, and any other id closes the shared free-spin dialog flag.
		if (aId == 77) 
		{
			mJPDialogOn = false;
			mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
			DoneJackpotWinAnim();
		}
		else 
		{
			mDialogOn = false;
		}
	}

	void OnBuyChipsButtonPressed()
	{
	}

	public override void OnWinEvent()
	{
		// Each rabbit starts its happy animation 0.15 s after the one before it (0, 0.15, 0.3 s
		// and so on).
		for (int i = 0; i<EasterBigWin.mInstance.mMasterRabbits.Length; ++i) 
		{
			EasterBigWin.mInstance.mMasterRabbits[i].GetComponent<BgHumanAnimation>().SetAnimHappy(false, i*0.15f);
		}
	}
}
