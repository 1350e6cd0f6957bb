/*
 * Drives the neon slot game on top of DGame. Awake registers sounds and symbol effects. Update
 * then polls several small phase counters each frame: the free-spin start and end dialogs, the
 * mini-game sequence and the delayed spin loop sound. Payline wins play either as a big-win
 * sequence or as per-symbol effects plus a rotation effect, and DoIsAnimatingPayLine reports when
 * that is done. Popup steps share mDialogOn: each popup sets it and PopUpEnd clears it, so a
 * waiting phase moves on only after the player closes the popup.
 */
using UnityEngine;
using System;

public class NeonGame : DGame
{
    enum State : int
    {
        NOP = 0,

        PLEffect,
        MiniGameA,
        BigWin,
    } 

    /// <summary>
    /// Current display mode. Update acts only on MiniGameA, while BigWin makes DoIsAnimatingPayLine
    /// report true until BigWinEnd resets it to NOP.
    /// </summary>
    State mState;
    float mAnimCnt;

    int mPLAnimPhase;
    int mPLAPayLine;
    int mPLACount;

    int mBonusLoopSfxHandler = -1;
    int mMusicSfxHandler = -1;

    /// <summary>
    /// Handle of the looping spin sound that Update starts; ReelStopped stops it when the last reel
    /// stops.
    /// </summary>
    int mSpinHandler;
    float mSpinTime;
    /// <summary>
    /// Set to 1 by ReelStartSound; Update counts mSpinTime and returns it to 0 once the loop sound
    /// starts.
    /// </summary>
    int mSpinPhase; //0 vege vagy kezdet elott; 1 loop spin indulo

    /// <summary>
    /// Number of symbol effects started for the current payline, raised per effect and lowered by
    /// MyEffectDoneCallback.
    /// </summary>
    int mPLEffectCnt;

    /// <summary>
    /// True while a Neon popup is open. PopUpEnd clears it for any id except 77, and the mini-game
    /// and free-spin phases wait on it.
    /// </summary>
    bool mDialogOn;
    float mCnt;

    /// <summary>
    /// Step of the mini-game sequence run by DoMiniGameA; some steps advance only through external
    /// callbacks.
    /// </summary>
    int mMiniGamePhase;
    float mMiniGameTime;

    /// <summary>
    /// Zero means idle; any other value makes Update call DoPrepareFreeSpinPhase, and likewise
    /// mEndFreeSpinPhase drives DoEndFreeSpinPhase.
    /// </summary>
    int mPrepareFreeSpinPhase;
    int mEndFreeSpinPhase;

    /// <summary>
    /// Stays true until NeonCamera reports its end position; until then the HUD keeps the InSpin
    /// state that Awake sets.
    /// </summary>
    public bool mWaitStartCameraEnd;

    int mReward;
    /// <summary>
    /// Static handle to the live instance, set in Awake and cleared in OnDestroy; static helpers
    /// such as DarabosReelClose need it non-null.
    /// </summary>
    public static NeonGame mNeonGame = null;

    GameObject mNormalCanvas;
    GameObject mMultiCanvas;

    public GameObject MShootingHangings; // shooting hangings
    public GameObject mCawGirl;

    public GameObject mChartTL;
    public GameObject mChartBR;


    public NeonGame()
    {
    }

    /// <summary>
    /// Clears the static instance first so static helpers no longer reach this object while it is
    /// torn down.
    /// </summary>
    void OnDestroy()
    {
        mNeonGame = null;
        GameDestroy();
    }

    void Awake()
    {
        DGame.mGameID = "neon";

        mAtlas = DGame.GetUIAtlas("Atlases/SM_Neon_Anims");

        base.Awake();

        DGame.LoadBaseSfx();

        Sfx.CreateSfxPlayer("sfx/Neon/");
        Sfx.AddSfx("SpinStart", "tarcsaforgas normal eleje", true, false, false);
        Sfx.AddSfx("SpinStop", "tarcsaforgas normal vege", true, false, false);
        Sfx.AddSfx("Spin", "tarcsaforgas normal kozepe loop", true, true, false);

        Sfx.AddSfx("Music", "NeonGulch", true, true, true);

        Sfx.AddSfx("Win2", "2 szimbolum", true, false, false);
        Sfx.AddSfx("Win3", "3 szimbolum", true, false, false);
        Sfx.AddSfx("Win4", "4 szimbolum", true, false, false);
        Sfx.AddSfx("Win5", "5 szimbolum", true, false, false);
        Sfx.AddSfx("Mega Win", "mega win loop", true, true, false);

        Sfx.AddSfx("ShotFail", "gun-cock", true, false, false);

        Sfx.AddSfx("Cowboy", "cowboy", true, false, false);
        Sfx.AddSfx("Cowgirl", "cowgirl", true, false, false);

        Sfx.AddSfx("Boots", "csizma", true, false, false);

        Sfx.AddSfx("Card", "kartya", true, false, false);
        Sfx.AddSfx("HorseShue", "patko", true, false, false);
        Sfx.AddSfx("Sheriff", "sheriff csillag02", true, false, false);

        Sfx.AddSfx("Shot1", "classic_ricochet_1", true, false, false);
        Sfx.AddSfx("Shot2", "classic_ricochet_2", true, false, false);
        Sfx.AddSfx("Shot3", "classic_ricochet_3", true, false, false);
        Sfx.AddSfx("Shot4", "classic_ricochet_4", true, false, false);
        Sfx.AddSfx("Shot5", "classic_ricochet_5", true, false, false);
        Sfx.AddSfx("Shot6", "classic_ricochet_6", true, false, false);
        Sfx.AddSfx("Shot7", "classic_ricochet_7", true, false, false);
        Sfx.AddSfx("Shot8", "classic_ricochet_8", true, false, false);
        Sfx.AddSfx("Shot9", "classic_ricochet_9", true, false, false);
        Sfx.AddSfx("Shot10", "classic_ricochet_10", true, false, false);
        Sfx.AddSfx("Shot11", "classic_ricochet_11", true, false, false);

        Sfx.AddSfx("UFO", "Ufo Loop", true, true, false);
        Sfx.AddSfx("StartBonusGame", "neonhit2", true, false, false);
        Sfx.AddSfx("BonusLoop", "neonloop2", true, true, false);

        // Symbol indexes 0 through 10 each get one effect prefab, all at the same z offset of -0.2
        // from the symbol.
        float dep = -0.2f;
        AddEffect2Symbol(0, 0, "NeonSargaKorEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(1, 0, "NeonLapEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(2, 0, "NeonLapEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(3, 0, "NeonLapEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(4, 0, "NeonFeherKorEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(5, 0, "NeonFeherKorEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(6, 0, "NeonFeherKorEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(7, 0, "NeonFeherKorEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(8, 0, "NeonLapEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(9, 0, "NeonSargaKorEffekt", new Vector3(0f, 0f, dep));
        AddEffect2Symbol(10, 0, "NeonFeherKorEffekt", new Vector3(0f, 0f, dep));

        mNeonGame = this;
        mNeedFrame = false;

        mSpinPhase = 0;
        mPLEffectCnt = 0;
        mDialogOn = false;

        mPrepareFreeSpinPhase = 0;
        mEndFreeSpinPhase = 0;

        // Both children must exist under this object; the multi-reel canvas replaces the normal
        // canvas renderer only during a big win.
        mNormalCanvas = MyTools.FindObjectReq(gameObject, "CanvasPrefab");
        mMultiCanvas = MyTools.FindObjectReq(gameObject, "DarabosReel");

        mWaitStartCameraEnd = true;

        mBottomGUI.SetHudState(BottomGui.SpinState.InSpin);
        mCawGirl.SetActive(false);
    }

    void Start()
    {
        base.Start();

        mState = State.NOP;
        // The music handle is kept so the mini-game can mute it and later restore its volume.
        mMusicSfxHandler = Sfx.PlaySfx("Music");
    }

    void OnDisable()
    {
        // Unloads the sounds registered under the Neon path in Awake.
        Sfx.RemoveAllSfxByPath("sfx/Neon/");
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
        // Runs once: when the camera reaches its end position, the HUD switches from InSpin to
        // Normal and the flag is cleared.
        if (mWaitStartCameraEnd && NeonCamera.mInstance != null && NeonCamera.mInstance.isEndPos)
        {
            mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
            mBottomGUI.sprHolForAutospin.gameObject.SetActive(true); // avoid when mBottomGUI.SetHudState is called
            mWaitStartCameraEnd = false;
        }

        if (mPrepareFreeSpinPhase > 0)
        {
            DoPrepareFreeSpinPhase();
        }

        if (mEndFreeSpinPhase > 0)
        {
            DoEndFreeSpinPhase();
        }

        switch(mState)
        {
        case State.MiniGameA:
            DoMiniGameA(); 
            break;
        }

        // ReelStartSound plays the start clip and sets mSpinPhase to 1. After 0.25 s of frames the
        // loop clip starts; at 60 fps that is about the fifteenth frame.
        if (mSpinPhase > 0)
        {
            mSpinTime += Time.deltaTime;
            if (mSpinTime >= 0.25f)
            {
                mSpinHandler = Sfx.PlaySfx("Spin");
                mSpinPhase = 0;
            }
        }
    }

    public void PlayShotSfx()
    {
        string s = "Shot";
        // Integer Random.Range excludes its upper bound, so this yields 1 to 10, giving names
        // Shot1 to Shot10; adding 0.5 before truncation leaves the integer unchanged.
        s += (int)(UnityEngine.Random.Range(1, 11) + 0.5f);
        Sfx.PlaySfx(s);
    }

    /// <summary>
    /// Ends the big-win display: state returns to NOP so DoIsAnimatingPayLine stops holding the
    /// payline sequence, and the normal canvas is shown again.
    /// </summary>
    public void BigWinEnd()
    {
        mState = State.NOP;
        BottomGui.SetWholeScreenButton(false);
        EndBigWin();
        mNormalCanvas.GetComponent<Renderer>().enabled = true;
        mMultiCanvas.SetActive(false);		
		CheckQuestComplete();
    }

    public static void DarabosReelClose()
    {
        // Moves the multi-reel canvas to x 42.91 before playing its close clip; the open path
        // places it at 42.5.
        Vector3 p = mNeonGame.mMultiCanvas.transform.localPosition;
        p.x = 42.91f;
        mNeonGame.mMultiCanvas.transform.localPosition = p;
        mNeonGame.mMultiCanvas.GetComponent<Animation>().Play("close");
    }

    public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
    {
        // mNeedBigWin is cleared here, so at most one big-win sequence starts until something sets
        // it again; the payline itself is not animated in that case.
        if (IsBigWin() && mNeedBigWin)
        {
            mNeedBigWin = false;
            mState = State.BigWin;
            mPayLineMan.HideAll();
            StartBigWin();
            NeonBigWin.BigWinStart(gameObject, (int)mAllWin);
            mNormalCanvas.GetComponent<Renderer>().enabled = false;
            mMultiCanvas.SetActive(true);		
			Vector3 p = mNeonGame.mMultiCanvas.transform.localPosition;
			p.x = 42.5f;
			mNeonGame.mMultiCanvas.transform.localPosition = p;
    		mMultiCanvas.GetComponent<Animation>().Play("open");
            Sfx.PlaySfx("Win5");
        }
        else
        {
            // For symbols with registered effects, each reel position holding the win symbol or a
            // wild gets its own effect, and each one is counted in mPLEffectCnt.
            if (IsSymbolEffect(aWin.mSymbol))
            {
                PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                mState = State.PLEffect;
                mPLEffectCnt = 0;
                for (int i = 0; i < aWin.mCount; i++)
                {
                    int symbol = GetWinSymbol(aWin.mPayline, i);
                    if (symbol == aWin.mSymbol)
                    {
                        mPLEffectCnt++;
                        // Effects start in a stagger of 0.1 s per reel position: position 0 at
                        // once, position 3 after 0.3 s.
                        PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, i, new EffectDoneCallback(MyEffectDoneCallback), i*0.1f);
                    }
                    else
                    if (symbol == LocalServer.GetWildIndex())
                    {
                        mPLEffectCnt++;
                        PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, i, new EffectDoneCallback(MyEffectDoneCallback), i*0.1f);
                    }
                }
            }

            // The rotation style is chosen from the first symbol on the line: 0 and 5 to 8 turn, 4
            // and 9 spin at speed, and every other symbol flips.
            bool isspeed = false;
            REType aRE;
            int sym0 = GetWinSymbol(aPayLine, 0);
            if (sym0 == 0 || sym0 == 5 || sym0 == 6 || sym0 == 7 || sym0 == 8)
            {
                aRE = REType.Turn;
            }
            else
            if (sym0 == 4 || sym0 == 9)
            {
                aRE = REType.Spin;
                isspeed = true;
            }
            else
            {
                aRE = REType.Flip;
            }

            int wildCount;
            if (aWin.mWin > 0)
            {
                wildCount = GetWildCountInPayline(aPayLine, aCount, 8, true);
            }
            else
            {
                wildCount = 0;
            }
            // A winning line that mixes wilds with other symbols has its wild cells swapped via
            // SwapIt to the id at the non-wild index found. A spin is then downgraded to a plain
            // turn: for example, symbol 4 with one wild in three cells turns instead of spinning.
            if (wildCount > 0 && wildCount < aCount)
            {
                int noWildNdx = GetNoWildInPayline(aPayLine, aCount, 8, true);
                SwapIt(aPayLine, aCount, 8, LocalServer.mSymbols[noWildNdx].mId);
                if (aRE == REType.Spin)
                {
                    aRE = REType.Turn;
                    isspeed = false;
                }
            }

            StartRotEffect(aPayLine, aCount, aRE, 1, isspeed);

            // A win sound is chosen only when aMore is false, by first symbol and count. Count 3
            // with symbol 2 plays Card, count 4 with symbol 5 plays Boots, and count 5 with symbol
            // 5 falls through to Win5.
            if (!aMore)
            {
                int sym = GetWinSymbol(aPayLine, 0);
                if (aCount <= 3 && sym >= 1 && sym <= 3)
                {
                    Sfx.PlaySfx("Card");
                }
                else
                if (aCount > 3 && sym == 7)
                {
                    Sfx.PlaySfx("Cowboy");
                }
                else
                if (aCount > 3 && sym == 6)
                {
                    Sfx.PlaySfx("Cowgirl");
                }
                else
                if (aCount == 4 && sym == 5)
                {
                    Sfx.PlaySfx("Boots");
                }
                else
                if (aCount > 3 && sym == 4)
                {
                    Sfx.PlaySfx("HorseShue");
                }
                else
                {
					Sfx.PlaySfx("Win" + aCount);
                }
            }
        }
    }

    public override void PlayScatterSfx(int aSymbol)
    {
        // Scatter symbol 9 plays the sheriff sound; 10 and 11 play a random shot sound; other
        // symbols stay silent.
        if (aSymbol == 9)
        {
            Sfx.PlaySfx("Sheriff");
        }
        else
        if (aSymbol == 10 || aSymbol == 11)
        {
            PlayShotSfx();
        }
    }

    public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
    {
        mPLEffectCnt--;
    }

    /// <summary>
    /// Returning true keeps the caller waiting. During a big win that lasts until BigWinEnd;
    /// otherwise it lasts until the rotation effect ends, and compound objects are removed once it
    /// has.
    /// </summary>
    public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
    {
        if (mState == State.BigWin)
        {
            return true;
        }
        bool anim = IsPlayingRotEffect(aPayLine, aCount);
        if (!anim)
        {
            RemoveAllCompound();
        }
        return anim;
    }

    public override void ReelStartSound()
    {
        if (mFreeSpinCount > 0)
        {
        }
        Sfx.PlaySfx("SpinStart");
        mSpinTime = 0f;
        mSpinPhase = 1;
    }

    public override void ReelStopped(int aReelIndex)
    {
        base.ReelStopped(aReelIndex);
        // Scatter symbols 9, 10 and 11 are checked on every reel as it stops.
        CheckScatterStopped(aReelIndex, 9);
        CheckScatterStopped(aReelIndex, 10);
        CheckScatterStopped(aReelIndex, 11);
        // The loop sound is stopped only when the last reel stops; the stop clip plays for every
        // reel.
        if (aReelIndex == mReels.Count - 1)
        {
            Sfx.StopSfx(mSpinHandler);
        }
        Sfx.PlaySfx("SpinStop");
    }

    public override void PrepareFreeSpin()
    {
        // The phase is set before the base call, so Update begins the camera-wait and dialog steps
        // on its next frame.
        mPrepareFreeSpinPhase = 1;
        base.PrepareFreeSpin();
    }

    public override void DoneFreeSpin()
    {
        base.DoneFreeSpin();
        // Spin input is ignored until DoEndFreeSpinPhase finishes its dialog and half-second
        // delay.
        mIgnoreSpinButton = true;
        mEndFreeSpinPhase = 1;
    }

    /// <summary>
    /// Starts the mini-game at phase 0. The phase stays there until CameraManDone, CCPManAtEnd or
    /// CCPManAtHome raises it; the start popup also sets mDialogOn, which phase 1 waits on.
    /// </summary>
    public override void StartBonus()
    {
        base.StartBonus();

        mState = State.MiniGameA;
        mMiniGamePhase = 0;
        mMiniGameTime = 0f;
        mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);

        mPayLineMan.Hide();

        var aMyCam = GetMyMainCamera().GetComponent<ZSGKACCPMan>();
        aMyCam.GoEnd(gameObject, 1.5f);

        SGMan.Init(gameObject);

        mCawGirl.SetActive(true);
        mCawGirl.GetComponent<Animation>().Play("idle");

        mIsProgressiveJackpot = false;

        mDialogOn = true;
        InGameGui.PopUpTableActivate(InGameGui.PopUpState.NeonMiniGameStart, string.Empty, gameObject, 10);
    }

    void CameraManDone()
    {
        mMiniGamePhase++;
    }

    /// <summary>
    /// Phases run in order. Phase 1 waits for the popup to close, starts the bonus loop, mutes
    /// music and opens the hangings. Phase 2 waits 0.5 s and calls SGMan.Play. Phase 3 waits for
    /// SGManDone, which jumps to 5. Phase 5 closes SGMan after 0.75 s and restores music. Phase 6
    /// has no case and waits for a callback. Phase 7 waits for the end popup, then ends the bonus.
    /// </summary>
    void DoMiniGameA()
    {
        switch(mMiniGamePhase)
        {
        case 1:
            if (!mDialogOn)
            {
                // The negative handle marks that the loop is not running, so the loop starts and
                // the music is muted only once per mini-game.
                if (mBonusLoopSfxHandler < 0)
                {
                    mBonusLoopSfxHandler = Sfx.PlaySfx("BonusLoop"); 
                    Sfx.SetSfxVolume(mMusicSfxHandler, 0f, true);
                }
                mMiniGameTime += Time.deltaTime;
                if (mMiniGameTime > 0.1f)
                {
                    MShootingHangings.GetComponent<Animation>().Play("open");
                    mMiniGamePhase++;
                    mMiniGameTime = 0f;

                    mCawGirl.GetComponent<Animation>().Play("introduce");
                }
            }
            break;
        case 2: //delay; SGMan.Play
            {
                mMiniGameTime += Time.deltaTime;
                if (mMiniGameTime > 0.5f)
                {
                    SGMan.Play();
                    mMiniGamePhase++;
                    // Left just above zero so the phase 3 timer starts counting.
                    mMiniGameTime = 0.0001f;
                }
            }
            break;
        case 3:
            {
                if(mMiniGameTime > 0.0f) //if 0<time then count
                {
                    mMiniGameTime += Time.deltaTime;
                    // Resetting to 0 stops the counting above, so the crossfade back to idle
                    // happens only once, 0.94 s after play begins.
                    if (mMiniGameTime >= 0.94f)
                    {
                        mMiniGameTime = 0f;
                        mCawGirl.GetComponent<Animation>().CrossFade("idle", 0.1f);
                    }
                }
            }
            break;
        case 4:
            // No work here; SGManDone raises the phase twice, passing over this case.
            break;
        case 5:
            mMiniGameTime += Time.deltaTime;
            if (mMiniGameTime > 0.75f)
            {
                SGMan.Close();
                Sfx.SetSfxVolume(mMusicSfxHandler, 1f, true);
                Sfx.StopSfx(mBonusLoopSfxHandler);
                // Reset to -1 so the next mini-game starts its bonus loop again.
                mBonusLoopSfxHandler = -1;
                mMiniGamePhase++;
            }
            break;
        case 7:
            if (!mDialogOn)
            {
                mCawGirl.SetActive(false);
                EndBonus();
                mState = State.NOP;
                mMiniGamePhase++;
                // The jackpot flag is restored after the bonus because StartBonus cleared it.
                if (BottomGui.mInstance.IsProgressiveJackpot())
                {
                    mIsProgressiveJackpot = true;
                }
            }
            break;
        }
    }


    public void CCPManAtEnd()
    {
        mMiniGamePhase++;
    }

    public void CCPManAtHome()
    {
        mMiniGamePhase++;
    }

    /// <summary>
    /// Shows the end popup with the reward, sends the camera home and closes the hangings. The
    /// phase is raised twice, from 3 to 5, so DoMiniGameA continues with the closing delay.
    /// </summary>
    public void SGManDone(int aReward)
    {
        mDialogOn = true;
        InGameGui.PopUpTableActivate(InGameGui.PopUpState.NeonMiniGameEnd, string.Empty + aReward, gameObject, 10);
        mMiniGamePhase++;
        var aMyCam = GetMyMainCamera().GetComponent<ZSGKACCPMan>();
        aMyCam.ForceReInit();
        aMyCam.GoHome(gameObject, 1.5f);
        mMiniGamePhase++;
        MShootingHangings.GetComponent<Animation>().Play("close");
        mCawGirl.GetComponent<Animation>().CrossFade("shoot", 0.1f);
    }

    void DoPrepareFreeSpinPhase()
    {
        // Step 1 waits for the camera to reach its end position before showing the free-spin count
        // popup.
        if (mPrepareFreeSpinPhase == 1)
        {
            if (NeonCamera.mInstance != null && NeonCamera.mInstance.isEndPos)
            {
                mDialogOn = true;
                InGameGui.PopUpTableActivate(InGameGui.PopUpState.NeonFreeSpinStart, string.Empty + GetFreeSpinWon(), gameObject, 10);
                mPrepareFreeSpinPhase++;
            }
        }
        else
        if (mPrepareFreeSpinPhase == 2)
        {
            // Step 2 waits for the popup to close, then re-enables spin input and returns the
            // phase to 0.
            if (!mDialogOn)
            {
                mIgnoreSpinButton = false;
                mPrepareFreeSpinPhase = 0;
                BottomGui.FreeSpinButtonBlinkStart();
                NeonBigWin.mInstance.FreeSpinStartIfPossible();
            }
        }
    }

    void DoEndFreeSpinPhase()
    {
        // Step 1 shows the total won in free spins; step 2 waits for that popup to close and adds
        // the amount; step 3 waits a further 0.5 s before EndFreeSpin.
        if (mEndFreeSpinPhase == 1)
        {
            mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.NeonFreeSpinEnd, string.Empty + mFreeSpinWon, gameObject, 1);
            mEndFreeSpinPhase++;
        }
        else     
        if (mEndFreeSpinPhase == 2)
        {
            if (!mDialogOn)
            {
                mEndFreeSpinPhase = 3; 
                mCnt = 0f;
                AddFreeSpinWon();
                NeonBigWin.mInstance.FreeSpinEnd();
            }
        }
        else
        if (mEndFreeSpinPhase == 3)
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

    public void PopUpEnd(int aId)
    {
        // Id 77 closes the jackpot dialog and restores the HUD; every other id closes the shared
        // Neon popup that the phase steps wait on.
        if (aId == 77) // jackpot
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

}
