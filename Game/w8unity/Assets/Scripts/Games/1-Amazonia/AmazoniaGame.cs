/*
 * Adds a themed slot game's extra behaviour on top of DGame: sound registration, pay-line and
 * big-win animations, the free-spin entry and exit sequences, bonus launch, and a pick-a-tile
 * multiplier mini game. Base-class overrides mostly just set a phase counter or state, and Update
 * then advances those counters frame by frame. Popups work as modal waits: code sets mDialogOn
 * before opening one, PopUpEnd clears it, and each phase machine holds until it is false. The
 * multiplier mini game moves forward through DoMultiplier calls plus canvas clicks, which
 * HandleOnClickCanvas receives only between showing the selectable tiles and a valid pick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class AmazoniaGame : DGame
{
    public GameObject NutCracker;
    public GameObject SwarmPos;
    public GameObject SwarmLight;
    
	/// <summary>
	/// Set in Awake and cleared in OnDestroy. EndNutCracker reads it directly, so that call relies
	/// on a live instance.
	/// </summary>
	public static AmazoniaGame mAmazoniaGame = null;

	private bool			mNutCracker;

	/// <summary>
	/// PLAnim makes Update run DoPLAnim each frame. PLEffect makes DoIsAnimatingPayLine wait on
	/// mPLEffectCnt. NutCracker lets EndNutCracker act once per bonus.
	/// </summary>
	private State			mState;

	private float			mAnimCnt;
	private float			mAnimTimeEnd;
	/// <summary>
	/// -1 means no big-win animation is running, and BigWinAnimEndAfterTouch checks it. 0 waits for
	/// the popup, 1 is the fly-out delay, and 2 is the hold before ending.
	/// </summary>
	private int				mPLAnimPhase;
	private int				mPLAPayLine;
	private int				mPLACount;
	private int				mSpinHandler;
	private float			mSpinTime;
	private int				mSpinPhase;
	/// <summary>
	/// Number of symbol effects still playing on the current line. It is raised once per started
	/// effect and lowered by MyEffectDoneCallback.
	/// </summary>
	private int				mPLEffectCnt;
	
	/// <summary>
	/// True while a popup opened here is showing. PopUpEnd resets it for any id except 77.
	/// </summary>
	private bool			mDialogOn;

    /// <summary>
    /// Timer shared by the free-spin phases. The prepare phases count it down and the end phases
    /// count it up, so each entry point resets it to 0.
    /// </summary>
    private float			mCnt;
    
	/// <summary>
	/// 0 means idle, and any positive value makes Update step DoPrepareFreeSpinPhase. The same
	/// holds for mEndFreeSpinPhase with DoEndFreeSpinPhase.
	/// </summary>
	private int				mPrepareFreeSpinPhase;

	private int				mEndFreeSpinPhase;
	
	GameObject				gao;
	/// <summary>
	/// Seconds left until the next random ambient one-shot plays.
	/// </summary>
	private float			mAmbientCnt;
	
	private float							mMultiCnt;
	private MultiplierState					mMultiplierState;
	private UIAtlas							mMultiplierAtlas;
	private List<GameObject>				mMultiplierSelectEffect;
	/// <summary>
	/// Multiplier picked by the player. ShowMultiWinning pays it out as stake times this value.
	/// </summary>
	private int								mWonMultiplier;


    // congas
    private readonly float mCongasHighPitch = 1.2f;
    private float mCongasPitch = 1f;
    /// <summary>
    /// Stays -1 until Start stores the looping congas handle. Pitch and volume changes all go
    /// through this handle, so the loop is never restarted.
    /// </summary>
    public int mCongasSfxHandler = -1;
    private int mFreeSpinMusicSfxHandler = -1;
    private int mFastCongasSfxHandler = -1;
    
	private enum State
	{
		NOP,
		NutCracker,
		PLAnim,
		PLEffect,
	}

	/// <summary>
	/// Steps run in declaration order, except that ShowMultiWinning comes before ShowEndDialog.
	/// </summary>
	private enum MultiplierState
	{
		NOP,
		ShowingStartDialog,
		ShowSymbolsToPress,
		WaitForSelect,
		PlayMultiplier,
		ShowEndDialog,
		ShowMultiWinning,
		DoneMultiplier,
	}

	void OnDestroy()
	{
		mAmazoniaGame = null;
		GameDestroy();
	}

    void Awake()
    {
		mGameID = "amazonia";
		mAtlas = GetUIAtlas("Atlases/SM_A_Anims");
        base.Awake();
		LoadBaseSfx();
		// The path must match the one passed to RemoveAllSfxByPath in OnDisable, or these sounds
		// stay registered.
		Sfx.CreateSfxPlayer("sfx/Amazonia/");
        Sfx.AddSfx("JungleAmbient", "jungle ambient loop", true, true, true); 
        Sfx.AddSfx("CotingaSolo", "cotinga solo", true, false, false);
        Sfx.AddSfx("KakaduSolo", "kakadu solo", true, false, false);
        Sfx.AddSfx("PapagajSolo", "papagaj solo", true, false, false);
        Sfx.AddSfx("TukanSolo", "tukan solo", true, false, false);
        Sfx.AddSfx("Spin", "Tarcsaforgas gyors 02", true, true, false); 
        Sfx.AddSfx("SpinStart", "Tarcsaforgas gyors 02 eleje", true, false, false);
        Sfx.AddSfx("SpinStop", "Tarcsaforgas gyors 02 vege", true, false, false);
        Sfx.AddSfx("Win2", "nyeres 2 szimbolum", true, false, false);
        Sfx.AddSfx("Win3", "nyeres 3 szimbolum", true, false, false);
        Sfx.AddSfx("Win4", "nyeres 4 szimbolum", true, false, false);
        Sfx.AddSfx("Win5", "nyeres 5 szimbolum", true, false, false);
        Sfx.AddSfx("Vijjogas", "csapat vijjogas szarny csapkodas", true, false, false);
        Sfx.AddSfx("NutCrack", "egg_crack", true, false, false); 
        Sfx.AddSfx("NutCrack1", "walnut-crack-shell4", true, false, false);
        Sfx.AddSfx("NutCrack2", "walnut-crack-shell1", true, false, false);
        Sfx.AddSfx("NutCrack3", "walnut-crack-shell2", true, false, false);
        Sfx.AddSfx("NutCrack4", "walnut-crack-shell3", true, false, false);
        Sfx.AddSfx("HappyMonkies", "majom hang", true, false, false);
        Sfx.AddSfx("BigWin", "AmazoniaStinger", true, false, false);
        Sfx.AddSfx("Ambient1", "jungle ambient 01", true, false, false); 
        Sfx.AddSfx("Ambient2", "jungle ambient 02", true, false, false); 
        Sfx.AddSfx("Ambient3", "jungle ambient 03", true, false, false); 
        Sfx.AddSfx("Ambient4", "jungle ambient 04", true, false, false); 
        Sfx.AddSfx("Ambient5", "jungle ambient 05", true, false, false);
        Sfx.AddSfx("Ambient6", "jungle ambient 06", true, false, false);
        Sfx.AddSfx("LeafPress", "lomb bokes", true, false, false); 
        Sfx.AddSfx("BirdPress1", "madar bokes 01", true, false, false); 
        Sfx.AddSfx("BirdPress2", "madar bokes 02", true, false, false); 
        Sfx.AddSfx("MonkeySound", "majom hang", true, false, false); 
        Sfx.AddSfx("MonkeyJump1", "majon leugrik", true, false, false);
        Sfx.AddSfx("MonkeyJump2", "majom leugrik 02", true, false, false);
        Sfx.AddSfx("MonkeyJump3", "majom leugrik 03", true, false, false);
        Sfx.AddSfx("MonkeyJump4", "majom leugrik 04", true, false, false);
        Sfx.AddSfx("MonkeyJumping", "majom ugral", true, false, false);
        Sfx.AddSfx("MonkeyHappy1", "majom vidam", true, false, false); 
        Sfx.AddSfx("MonkeyHappy2", "majom vidam 02", true, false, false); 
        Sfx.AddSfx("PalmPress", "palma bokes", true, false, false); 
        Sfx.AddSfx("BirdsFly", "tobb madar repul", true, false, false);
        Sfx.AddSfx("StartFree", "amazoniahit1", true, false, false); 
        
        // mini game
		Sfx.AddSfx("BonusLoop", "amazonialoop1short", true, true, false); 
        Sfx.AddSfx("NutScore", "shine-ding", true, false, false); 
        Sfx.AddSfx("Drum", "drumm", true, false, false);
        
        // congas
        Sfx.AddSfx("Congas", "congas", true, true, true); 
        
        // multipliers
        Sfx.AddSfx("MultiStopped", "multistop", true, false, false); 
        Sfx.AddSfx("FastCongaLoop", "fastcongaloop", true, true, false); 
        Sfx.AddSfx("CongaPress", "collecting-magic-coins", true, false, false); 
        Sfx.AddSfx("StartMultiplier", "congahit", true, false, false); 
        
		Sfx.AddSfx("FreeSpinMusic", "yatingos-joy", true, true, true);

		// Attaches a soft highlight effect at zero offset to the listed symbol indices. Index 11
		// is not in the list.
		AddEffect2Symbol(0, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(1, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(2, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(3, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(4, 0, "NegyzetEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(5, 0, "NegyzetEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(6, 0, "NegyzetEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(7, 0, "NegyzetEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(8, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(9, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(10, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));
		AddEffect2Symbol(12, 0, "KorEffekt_soft", new Vector3(0.0f * 154.0f, 0.0f * 154.0f, 0.0f));

		mNutCracker	= false;
		mAmazoniaGame = this;
		mPLAnimPhase = -1;
		mSpinPhase = 0;
		mPLEffectCnt = 0;
		mDialogOn = false;
		mPrepareFreeSpinPhase = 0;
		mEndFreeSpinPhase = 0;
		// The first ambient one-shot comes 3 to 6 seconds after load. Later gaps are longer (see
		// PlayAmbient).
		mAmbientCnt = 3.0f + UnityEngine.Random.value * 3.0f;
    }

    void Start()
    {
        base.Start();
        mState = State.NOP;
        Sfx.PlaySfx("JungleAmbient");
        // The congas loop runs for the life of the game. Anticipation and free spins only change
        // its pitch or volume.
        mCongasSfxHandler = Sfx.PlaySfx("Congas");
        
    }

    void OnDisable()
    {
        Sfx.RemoveAllSfxByPath("sfx/Amazonia/");
    }

    /// <summary>
    /// The free-spin phase machines run before the state switch and the ambient timer. The delayed
    /// spin loop is checked last.
    /// </summary>
    void Update()
    {
        base.Update();
        
        if (mPrepareFreeSpinPhase > 0)
            DoPrepareFreeSpinPhase();

		if (mEndFreeSpinPhase > 0)
			DoEndFreeSpinPhase();

        switch ( mState )
        {
            case State.NutCracker:
                break;
            case State.PLAnim:
                DoPLAnim();
                break;
        }

        PlayAmbient();

        // ReelStartSound plays the short start sound and sets mSpinPhase. After 0.9 s the looping
        // spin sound takes over until the last reel stops.
        if (mSpinPhase > 0)
        {
            mSpinTime += Time.deltaTime;
            if (mSpinTime >= 0.9f)
            {
                mSpinHandler = Sfx.PlaySfx("Spin");
                mSpinPhase = 0;
            }
        }
    }

    void PlayAmbient()
    {
        mAmbientCnt -= Time.deltaTime;
        if ( mAmbientCnt <= 0.0f )
        {
            // Random.value is in [0,1], so 1.5 + 5v truncates to 1..6, and each index names a
            // registered "Ambient" sound. For example, v = 0.5 gives 4.0, so "Ambient4" plays. 1
            // and 6 each need a 0.1-wide band, and 2 to 5 each get 0.2.
            string	lAmbSfx = "Ambient" + (int)( 1.0f + UnityEngine.Random.value * 5.0f + 0.5f );
            Sfx.PlaySfx(lAmbSfx);
			// Later gaps are 3 to 10 seconds.
			mAmbientCnt = 3.0f + UnityEngine.Random.value * 7.0f;
        }
    }

    /// <summary>
    /// Runs once per winning line. A big win is taken at most once per mNeedBigWin, and the flag is
    /// cleared here. Otherwise the line animates, with per-symbol effects where the symbol has one.
    /// </summary>
    public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
    {
		mState = State.NOP;

		if (IsBigWin() && mNeedBigWin)
		{
			Sfx.PlaySfx("BigWin");
			mNeedBigWin = false;
			StartPLAnim(aPayLine, aCount, aWin.mSymbol);
			StartBigWin();
			Sfx.PlaySfx("BirdsFly");
		}
		else
		{
			if (IsSymbolEffect(aWin.mSymbol))
			{
				PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
				mState = State.PLEffect;
				// Counts only the effects actually started. Each position in the win that holds
				// the winning symbol or the wild gets one, delayed i*0.1 s for a left-to-right
				// ripple. For example, a 3-symbol win with a wild in the middle starts 3 effects
				// at 0, 0.1 and 0.2 s.
				mPLEffectCnt = 0;
				for (int i = 0; i < aWin.mCount; ++i)
				{
					if ( GetWinSymbol(aWin.mPayline, i) == aWin.mSymbol )
					{
						++mPLEffectCnt;
						PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, i, MyEffectDoneCallback, i * 0.1f);
						
					} else if ( GetWinSymbol(aWin.mPayline, i) == LocalServer.GetWildIndex() )
					{
						++mPLEffectCnt;
						PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, i, MyEffectDoneCallback, i * 0.1f);
					}
				}
			}
			else
			{
				PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
			}
			// Only the last line of a round plays a win sound, named from the count. Win2 to Win5
			// are registered, so those counts are heard.
			if (aMore == false)
				Sfx.PlaySfx("Win" + aCount);
		}
    }

	public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
	{
		--mPLEffectCnt;
	}

    /// <summary>
    /// The base class polls this to know when a line is finished. In PLEffect it reports busy until
    /// every callback has fired, then drops to NOP. PLAnim stays busy until DoPLAnim resets the
    /// state.
    /// </summary>
    public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
    {
		if (mState == State.PLEffect)
		{
			if (mPLEffectCnt <= 0)
			{
				mState = State.NOP;
				return false;
			}
			return true;
		}
		if (mState == State.PLAnim)
			return mState == State.PLAnim;
		return IsPlayingTileAnim(aPayLine, aCount);
    }

    public override void ReelStartSound()
    {
		if (mFreeSpinCount > 0)
			Sfx.PlaySfx("HappyMonkies");
		Sfx.PlaySfx("SpinStart");
		// Restarts the 0.9 s wait that Update uses to switch to the looping spin sound.
		mSpinTime = 0;
		mSpinPhase = 1;
		AnimationBg.SetWatchSpinAnimStart();
    }

    public override void ReelStopped(int aReelIndex)
    {
		base.ReelStopped(aReelIndex);

		// Each reel is checked for the four scatter-type symbols 9 to 12 as it stops.
		CheckScatterStopped(aReelIndex, 9);
		CheckScatterStopped(aReelIndex, 10);
		CheckScatterStopped(aReelIndex, 11);
		CheckScatterStopped(aReelIndex, 12);
		// Only the last reel stops the spin loop. Drum and stop sounds play for every reel.
		if (aReelIndex == (mReels.Count - 1))
			Sfx.StopSfx(mSpinHandler);
        Sfx.PlaySfx("Drum");
        Sfx.PlaySfx("SpinStop");
        AnimationBg.setAnimIdle();
    }

    public override void PrepareFreeSpin()
    {
        // The phase is set before the base call, so Update starts the intro sequence on the next
        // frame.
        mPrepareFreeSpinPhase = 1;
        base.PrepareFreeSpin();
    }

	public override void DoneFreeSpin()
	{
		base.DoneFreeSpin();
        
        Sfx.PlaySfx("BigWin");
		mEndFreeSpinPhase = 1;
        
        // Congas come back at full volume and the free-spin music stops. DoEndFreeSpinPhase lowers
        // the pitch later.
        this.MuteCongas(false);
        Sfx.StopSfx(mFreeSpinMusicSfxHandler);
	}

    public override void StartBonus()
    {
        base.StartBonus();
        int lBonusType = mWinnings[mBonusNdx].mBonusType;
        // Bonus type 1 shows the nut-cracker object, which stays until EndNutCracker. Any other
        // type starts the banana mini game.
        if ( lBonusType == 1 )
        {
			mState						= State.NutCracker;
			mNutCracker					= true;
			NutCracker.SetActive(true);
        }
		else
		{
			BananaBonusGameMan.mInstance.MiniGameInit();
		}
		
		mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
		
		mPayLineMan.Hide();
    }

    public override void PlayScatterSfx(int aSymbol)
    {
        if ( aSymbol == 9 )
            Sfx.PlaySfx("MonkeyHappy1");
        else if ( aSymbol == 10)
            Sfx.PlaySfx("NutCrack");
        else if ( aSymbol == 11)
            Sfx.PlaySfx("Win2");
    }

    public override void SymbolPlayOnTile(int aSymbolIndex)
    {
        if ( aSymbolIndex == 12 )
            Sfx.PlaySfx("MultiStopped");
    }

    public override void StartAnticipationSfx(int aSymbolNdx)
    {
        base.StartAnticipationSfx(aSymbolNdx);
        // During free spins the pitch is left as DoPrepareFreeSpinPhase set it, so anticipation
        // does not change it.
        if (this.mFreeSpinCount <= 0)
        {
			// HIGH Congas
        	this.mCongasPitch = this.mCongasHighPitch;
        	Sfx.SetSfxPitch(this.mCongasSfxHandler, this.mCongasPitch);
        }
    }

    public override void StopAnticipationSfx()
    {
        base.StopAnticipationSfx();
        if (this.mFreeSpinCount <= 0)
        {
			// LOW Congas
        	this.mCongasPitch = 1f;
        	Sfx.SetSfxPitch(this.mCongasSfxHandler, this.mCongasPitch);
        }
    }
    
    /// <summary>
    /// Changes volume only. The loop keeps playing, so its pitch and position survive muting.
    /// </summary>
    public void MuteCongas(bool aMute)
    {
        if (aMute == true)
			Sfx.SetSfxVolume(this.mCongasSfxHandler, 0f);
		else
			Sfx.SetSfxVolume(this.mCongasSfxHandler, 1f);
    }
    
    //---------------- BIRD & FREE SPIN ---------------

    private void DoPrepareFreeSpinPhase()
    {
        // show dialog
        if (mPrepareFreeSpinPhase == 1)
        {
            mDialogOn = true;
			Sfx.PlaySfx("HappyMonkies");
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonFreeSpinStart,"" + GetFreeSpinWon(),gameObject,10);
            // The popup is opened only once, because the phase advances straight away. Phase 2
            // then waits for PopUpEnd.
            mPrepareFreeSpinPhase++;
        }
        else if (mPrepareFreeSpinPhase == 2)
        {
            if (mDialogOn == false)
            {
                // HIGH CONGAS
                this.mCongasPitch = this.mCongasHighPitch;
                Sfx.SetSfxPitch(this.mCongasSfxHandler, this.mCongasPitch);
                
                // If the camera is already up, free spins start at once without the bird, music or
                // mute steps.
                if (CameraAnimation.IsCameraUp() == true)
                {
                    mIgnoreSpinButton = false;
                    mPrepareFreeSpinPhase = 0;
                }
                else
                {
                    mPrepareFreeSpinPhase++;
                    // mCnt is set to 0, so phases 3 and 4 each finish on the next frame they run:
                    // the bird is hidden one frame, and the camera moves up the frame after.
                    mCnt = 0.0f;
                }
            }
        }
        else if (mPrepareFreeSpinPhase == 3)
        {
            mCnt -= Time.deltaTime;
            if (mCnt <= 0.0f)
            {
                AnimationBg.BirdActivate(false);
                mPrepareFreeSpinPhase++;
                mCnt = 0.0f;
            }
        }
        else if (mPrepareFreeSpinPhase == 4)
        {
            mCnt -= Time.deltaTime;
            if (mCnt <= 0.0f)
            {
                mIgnoreSpinButton = false;
                mPrepareFreeSpinPhase = 0;
                CameraAnimation.cameraMoveUp(true);
                BottomGui.FreeSpinButtonBlinkStart();
                
                this.MuteCongas(true);
                // The free-spin music replaces the congas until DoneFreeSpin stops it and unmutes
                // them.
                this.mFreeSpinMusicSfxHandler = Sfx.PlaySfx("FreeSpinMusic");
            }
        }
    }

	private void DoEndFreeSpinPhase()
    {
        if (mEndFreeSpinPhase == 1)
        {
			// Waits for any other popup, such as a big-win dialog, to close before opening the end
			// dialog.
			if ( InGameGui.mInstance.mIsPopUpShow == false )
			{
				mDialogOn = true;
				
				InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonFreeSpinEnd, "" + mFreeSpinWon, this.gameObject, 1);
				mEndFreeSpinPhase++;
				
				// LOW CONGAS
				this.mCongasPitch = 1f;
				Sfx.SetSfxPitch(mCongasSfxHandler, mCongasPitch);
			}
        }
        else if (mEndFreeSpinPhase == 2)
        {
            if (mDialogOn == false)
            {
                mEndFreeSpinPhase = 3;
                mCnt = 0.0f;
                CameraAnimation.cameraMoveHome(true);
                AnimationBg.BirdActivate(true);
				// The free-spin total is added once, when the end dialog is closed, before the 0.5
				// s settle and EndFreeSpin.
				AddFreeSpinWon();
            }

        }
        else if (mEndFreeSpinPhase == 3)
        {
			mCnt += Time.deltaTime;
			if (mCnt > 0.5f)
			{
				mEndFreeSpinPhase = 0;
				mIgnoreSpinButton = false;
				EndFreeSpin();
			}
        }
    }
	
	/// <summary>
	/// Creates one FlyOut per winning position of the saved line, using its tile centre and the
	/// pay-line table's row for that reel.
	/// </summary>
	private void BirdFlyOut(int aType)
	{
		for ( int i = 0; i < mPLACount; ++i )
		{
			FlyOut lFO = FlyOut.Create(gameObject, GetTileCenter(mPLAPayLine, i), aType, i, LocalServer.GetPayLines()[mPLAPayLine][i]);
			lFO.FlyLeft = true;
		}
	}
	
	//------------------------BIG ---------------------------

	
	private void StartPLAnim(int aPayLine, int aCount, int aType)
	{
		mDialogOn = true;
		// The big-win popup shows mAllWin truncated to an int. DoPLAnim holds in phase 0 until it
		// closes.
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonBigWin,"" + (int)mAllWin,gameObject,1);
		mPLAPayLine								= aPayLine;
		mPLACount								= aCount;
		mState									= State.PLAnim;
		mPLAnimPhase							= 0;
		mAnimCnt								= 0.0f;
	}
	
	/// <summary>
	/// A touch skips the wait. Setting the counter to 99 passes phase 1's 0.75 s test on the next
	/// frame. It does nothing when no animation is running (phase -1).
	/// </summary>
	public void BigWinAnimEndAfterTouch()
	{
		if ( mPLAnimPhase >= 0 )
		{
			mPLAnimPhase 					= 1;
			mAnimCnt = 99.0f;
		}
	}
		
	private void DoPLAnim()
	{
		if ( mPLAnimPhase == 0 )
		{
			if ( mDialogOn == false )
			{
				mPLAnimPhase 					= 1;
				mAnimCnt = 0.0f;
			}
		}
		else if ( mPLAnimPhase == 1 )
		{
			mAnimCnt += Time.deltaTime;
			if ( mAnimCnt > 0.75f )
			{
				mAnimCnt						= 0.0f;
				mPLAnimPhase 					= 2;
				mAnimTimeEnd					= 0.5f;
				// The first winning with a real pay line (mPayline >= 0) and symbol 4 or higher
				// gets the fly-out, and the hold is stretched to 2.5 s. With no such winning, the
				// hold stays 0.5 s.
				foreach( Wining aW in mWinnings)
				{
					if ( aW.mPayline >= 0 && aW.mSymbol >= 4 )
					{
						mPLAPayLine				= aW.mPayline;
						mPLACount				= aW.mCount;
						FadeOutPayLine(mPLAPayLine, mPLACount);
						BirdFlyOut(aW.mSymbol);
						mAnimTimeEnd			= 2.5f;
						break;
					}
				}
			}
		}
		else if ( mPLAnimPhase == 2 )
		{
			mAnimCnt += Time.deltaTime;
			if ( mAnimCnt > mAnimTimeEnd )
			{
				// The line faded out in phase 1 is faded back in before the base big-win ends. The
				// phase then returns to idle.
				FadeInPayLine(mPLAPayLine, mPLACount);
				EndBigWin();
				mState							= State.NOP;
				mPLAnimPhase					= -1;
			}
		}
	}

    public void PopUpEnd(int aId)
    {
		// Popup id 77 ends the jackpot dialog and restores the normal HUD. Every other id only
		// releases the mDialogOn wait.
		if ( aId == 77 )
		{
			mJPDialogOn = false;
			mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
			DoneJackpotWinAnim();
		}
		else
        	mDialogOn = false;
    }
    
	public static void EndNutCracker()
	{
		// The state check makes any call after the first do nothing until another nut-cracker
		// bonus starts.
		if ( mAmazoniaGame.mState == State.NutCracker )
		{
			mAmazoniaGame.MuteCongas(false);
			mAmazoniaGame.EndBonus();
			mAmazoniaGame.mState								= State.NOP;
			mAmazoniaGame.mNutCracker							= false;
			mAmazoniaGame.NutCracker.SetActive(false);
		}
	}

    private void OnBuyChipsButtonPressed()
    {
    }

	
//-------------------- MULTIPLIER ---------------------

	public override void StartMultiplier()
	{
		// Power-ups are paused for the whole mini game and resumed in DoneMultiplier. The congas
		// are muted until a tile is picked.
		mServer.PausePowerUp();
		mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
		mWinPhase 									= WinPhase.DoMultiplier;
		mMultiplierState							= MultiplierState.ShowingStartDialog;
		mDialogOn									= true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonMiniMultiStart, "", gameObject, 10);
		this.MuteCongas(true);
		mMultiplierAtlas							= GetUIAtlas("Atlas/AmazoniaStickers");
		mWonMultiplier								= 0;
	}

	public override void DoMultiplier()
	{
		switch (mMultiplierState)
		{
		case MultiplierState.ShowingStartDialog:
			if ( mDialogOn == false )
			{
				mMultiCnt							= 0.0f;
				mMultiplierState					= MultiplierState.ShowSymbolsToPress;
			}
			break;
		case MultiplierState.ShowSymbolsToPress:
			mMultiplierSelectEffect					= new List<GameObject>();
			this.mFastCongasSfxHandler = Sfx.PlaySfx("FastCongaLoop");
			for( int aWinNdx = 0; aWinNdx < mWinnings.Count; ++aWinNdx)
			{
				if ( mWinnings[aWinNdx].mMultiplier != null )
				{
					for ( int aNdx = 0; aNdx < mWinnings[aWinNdx].mMultiplier.Count; ++aNdx )
					{
						// Each multiplier value is a flat tile index: value / reel count gives the
						// row, and value % reel count gives the reel. For example, with 5 reels, 7
						// is row 1 on reel 2.
						int lNdxX						= mWinnings[aWinNdx].mMultiplier[aNdx] / mReels.Count;
						int lNdxY						= mWinnings[aWinNdx].mMultiplier[aNdx] % mReels.Count;
						GameObject go					= MyTools.AddChildPrefab(gameObject, "Amazonia_Multiplier_Selectable", -1, true);
						
						go.transform.position			= GetTileCenter(mReels[lNdxY],lNdxX);
						mMultiplierSelectEffect.Add(go);
					}
					// Only the first winning that has a multiplier list is shown, because of the
					// break. The click handler is subscribed once and removed after a valid pick.
					mBottomGUI.mOnClickCanvas			+= HandleOnClickCanvas;
					mMultiplierState					= MultiplierState.WaitForSelect;
					break;
				}
			}
			break;
		case MultiplierState.WaitForSelect:
			break;
		case MultiplierState.PlayMultiplier:
			mMultiCnt								+= Time.deltaTime;
			if ( mMultiCnt > 1.75f )
			{
				mMultiplierState					= MultiplierState.ShowMultiWinning;
			}
			break;
		case MultiplierState.ShowMultiWinning:
			mDialogOn								= true;
			// The popup shows stake times the picked multiplier. For example, a stake of 2 and a
			// multiplier of 5 shows 10.
			InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonMiniMultiEnd, "" + mBottomGUI.GetStakeValue() * mWonMultiplier, gameObject, 10);
			mMultiplierState						= MultiplierState.ShowEndDialog;
			break;
		case MultiplierState.ShowEndDialog:
			if (mDialogOn == false)
			{
				mMultiCnt							= 0.0f;
				mMultiplierState					= MultiplierState.DoneMultiplier;
				// Credits are added here only with the local server.
				if ( mServer.IsLocalServer() )
				{
					mBottomGUI.AddCreditsValue(mBottomGUI.GetStakeValue() * mWonMultiplier, false);
				}
			}
			break;
		case MultiplierState.DoneMultiplier:
			mMultiCnt								+= Time.deltaTime;
			if ( mMultiCnt > 1.85f )
			{
				mServer.ResumePowerUp();
				mWinPhase							= WinPhase.Wait;
				mGameState							= GameState.WaitForSpinPress;
				mMultiplierState					= MultiplierState.NOP;
				// After a 1.85 s pause the game returns to waiting for a spin, then checks for
				// free spins that are still due.
				mMultiplierNdx						= -1;
				CheckFreeSpinAfterMiniGame();
			}
			break;
		}
	}
	
	private void BeginMultiplier(int aI, int aJ)
	{
		// Particles are stopped and destroyed 2 s later, so they fade rather than vanish.
		for ( int i = 0; i < mMultiplierSelectEffect.Count; ++i )
		{
			ParticleSystem lPS					= mMultiplierSelectEffect[i].GetComponent<ParticleSystem>();
			lPS.Stop();
	    	Destroy(mMultiplierSelectEffect[i], 2.0f);
		}
		mMultiplierSelectEffect.Clear();
		
		// Element 0 is the won value and goes to the picked tile. The other tiles take elements 1,
		// 2, and so on in list order. For example, {5,2,3} with the middle of three tiles picked
		// gives 2, 5(won), 3.
		int[]										lStickerIndeces = mServer.GetMultiplierArray();
		string										lStickerName;
		int											lStickerNdx = 1;

		for( int aWinNdx = 0; aWinNdx < mWinnings.Count; ++aWinNdx)
		{
			if ( mWinnings[aWinNdx].mMultiplier != null )
			{

				for ( int aNdx = 0; aNdx < mWinnings[aWinNdx].mMultiplier.Count; ++aNdx )
				{
					int lNdxX						= mWinnings[aWinNdx].mMultiplier[aNdx] / mReels.Count;
					int lNdxY						= mWinnings[aWinNdx].mMultiplier[aNdx] % mReels.Count;
												
					if ( lNdxY == aI && lNdxX == aJ )
					{
						lStickerName			= "egg_hunt_" + lStickerIndeces[0] + "_won";
						GameObject go			= MyTools.AddChildPrefab(gameObject, "Amazonia_Multiplier_Open", -1, true);
						go.transform.position	= GetTileCenter(mReels[lNdxY],lNdxX);
						Destroy(go, 3.0f);
						mWonMultiplier			= lStickerIndeces[0];
					} else
					{
						lStickerName			= "egg_hunt_" + lStickerIndeces[lStickerNdx++];
					}

					AddSticker(lNdxY, lNdxX, "Multiplier-" + lStickerName, lStickerName, mMultiplierAtlas, 3010, new Vector3(1.0f,  0.453f, 1.0f));

				}
				break;
			}
		}
		// Moves to PlayMultiplier with a fresh timer, stops the fast conga loop and brings the
		// normal congas back.
		mMultiplierState					= MultiplierState.PlayMultiplier;
		mMultiCnt							= 0.0f;
        Sfx.StopSfx(mFastCongasSfxHandler);
        this.MuteCongas(false);
        Sfx.PlaySfx("CongaPress");
	}
	
	/// <summary>
	/// Decodes positions the same way as DoMultiplier and checks only the first winning with a
	/// multiplier list. aI is compared with the reel and aJ with the row.
	/// </summary>
	private bool IsMultiplierPosition(int aI, int aJ)
	{
		bool								lRet = false;
		for( int aWinNdx = 0; aWinNdx < mWinnings.Count; ++aWinNdx)
		{
			if ( mWinnings[aWinNdx].mMultiplier != null )
			{
				for ( int aNdx = 0; aNdx < mWinnings[aWinNdx].mMultiplier.Count; ++aNdx )
				{
					int lNdxX					= mWinnings[aWinNdx].mMultiplier[aNdx] / mReels.Count;
					int lNdxY					= mWinnings[aWinNdx].mMultiplier[aNdx] % mReels.Count;
					if ( lNdxY == aI && lNdxX == aJ )
					{
						lRet					= true;
						break;
					}
				}
				break;
			}
		}
		return lRet;
	}
	
	public override void HandleOnClickCanvas(int aI, int aJ)
	{
		// Clicks on other tiles, or outside the WaitForSelect state, are ignored. After a valid
		// pick the handler unsubscribes, so only one pick counts.
		if ( mMultiplierState == MultiplierState.WaitForSelect )
		{
			if ( IsMultiplierPosition(aI, aJ) == true )
			{
				BeginMultiplier(aI, aJ);
				mBottomGUI.mOnClickCanvas			-= HandleOnClickCanvas;
			}
		}
	}

}
