/*
 * Runs a dragon-themed slot machine on top of DGame. It registers the game's sounds, picks win
 * animations and sounds for each pay line, and runs three frame-driven sequences from Update: the
 * free-spin intro (mPrepareFreeSpinPhase), the free-spin outro (mEndFreeSpinPhase) and the bonus
 * mini-games (mState MiniGameA with mMiniGamePhase). Each sequence moves forward in one of three
 * ways: a timer on the shared mCnt runs out, PopUpEnd clears mDialogOn, or the camera SplineMover
 * calls back SplineMoverAtEnd or SplineMoverAtHome. The free-spin and bonus steps also drive the
 * DragonBigWin, DragonBonusGame and DragonBonusGameEggs singletons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.App;
using Melnomex.Client.DataAccess.Http.V1140;
using Melnomex.Client.DataAccess.Http.V1140.Responses;
using Melnomex.Client.Data.Zeus.Chats;
using Melnomex.Client.Data.Zeus.Games;
using Melnomex.Client.Data.Zeus.Players;
using Melnomex.Client.Data.Zeus.Wallets;
using Melnomex.Client.Gui;
using Melnomex.Client.Gui.MessageBox;
using Melnomex.Client.Gui.Components;
using Melnomex.Client.Managers;
using Melnomex.Client.Models.Connections;
using Melnomex.Client.Utils.Logger;

public class DragonGame : DGame {

    public GameObject mGameSpaceFrame;
    public GameObject bigDragon;
    public GameObject mLavaPool;

    /// <summary>
    /// NOP is idle. PLEffect keeps pay-line animation alive until mPLEffectCnt drops to zero.
    /// MiniGameA makes Update call DoMiniGameA each frame, for both bonus kinds. BigWin makes
    /// DoIsAnimatingPayLine report true until BigWinEnd resets it.
    /// </summary>
    private enum State {

    NOP,
    PLEffect,
        MiniGameA,
        BigWin

    }

    private State mState;

    //anim
    //gameplay
    private float
        mAnimCnt;


    private int
        mPLAnimPhase,
        mPLAPayLine,
        mPLACount;

    /// <summary>
    /// Handle of the looping "Spin" sound, kept so ReelStopped can stop it when the last reel
    /// lands.
    /// </summary>
    private int
        mSpinHandler;
    /// <summary>
    /// Time since ReelStartSound; the spin loop starts once this reaches 0.42 s.
    /// </summary>
    private float
        mSpinTime;
    /// <summary>
    /// mSpinPhase 1 means the spin loop is still waiting to start. mPLEffectCnt counts symbol
    /// effects still playing: each PlaySymbolEffect adds one and each MyEffectDoneCallback removes
    /// one.
    /// </summary>
    private int
        mSpinPhase,
        mPLEffectCnt;
    /// <summary>
    /// Set when a popup opens and cleared by PopUpEnd for any popup except the jackpot one; both
    /// free-spin sequences wait on it.
    /// </summary>
    private bool
        mDialogOn;
    /// <summary>
    /// Timer shared by both free-spin sequences; each timed step zeroes it when it moves to the
    /// next phase.
    /// </summary>
    private float
        mCnt;
    /// <summary>
    /// 0 means idle. 1 to 6 are the steps of the bonus of type 6, and 100 to 106 are the steps of
    /// the egg bonus.
    /// </summary>
    private int
        mMiniGamePhase;
    /// <summary>
    /// 0 means the sequence is idle. The intro uses steps 1 to 7 and 9 to 11, and the outro uses
    /// steps 1 to 6.
    /// </summary>
    private int
        mPrepareFreeSpinPhase,
        mEndFreeSpinPhase;
    private Vector3
        mCameraStartPos;
    public  GameObject mGameSpace;
    /// <summary>
    /// Captured in Start so the reel space can be put back after it is moved to
    /// mGameSpaceFreeSpinEndPos or hidden.
    /// </summary>
    private Vector3
        mGameSpaceStartPos,
        mGameSpaceStartRot;
    /// <summary>
    /// Pose the reel space takes while free spins run; it is applied in intro step 10.
    /// </summary>
    public Transform mGameSpaceFreeSpinEndPos;

    /// <summary>
    /// Reset to false at the start of the intro. At the outro, true flies the camera home and
    /// restores the reels, while false hands over to StartDelayedBonusGame.
    /// </summary>
    public bool mFreeSpinEndWhithoutMiniGame;

    /// <summary>
    /// Set once the intro cinematic has run and cleared by DoneFreeSpin; a PrepareFreeSpin call
    /// while it is true skips the cinematic.
    /// </summary>
    private bool mIsFreeSpin;

    public List<GameObject> InGameMovies;

    /// <summary>
    /// Copied from the current win so DoIsAnimatingPayLine checks tile animations in the same
    /// direction.
    /// </summary>
    private bool mPLDirection;

    /// <summary>
    /// Handle of the current background track, which switches between "Music" and "MusicFreeSpin".
    /// </summary>
    public int mMusicSfxHandler = -1;

	/// <summary>
	/// Singleton set in Awake and cleared in OnDestroy.
	/// </summary>
	public static DragonGame mInstance = null;

    void OnDestroy() {
		mInstance = null;

        GameDestroy();
    }
    
    /// <summary>
    /// mGameID and mAtlas are assigned before base.Awake runs, then all sounds are registered under
    /// the "sfx/dragon/" path.
    /// </summary>
    void Awake() {
		mInstance = this;

        mGameID = "dragon";
        mAtlas = GetUIAtlas("Atlases/SM_Dragon_Anims");

        base.Awake();

        // Static scale, so it applies to every Tile.
        Tile.mTileScale = 1.03f;

        LoadBaseSfx();
        Sfx.CreateSfxPlayer("sfx/dragon/");
        Sfx.AddSfx("SpinStart", "dragon-spin-start", true, false, false);
        Sfx.AddSfx("SpinStop", "dragon-spin-end", true, false, false);
        Sfx.AddSfx("Spin", "dragon-spin-loop", true, true, false);
        Sfx.AddSfx("Music", "Dragon_Music", true, true, true);

        Sfx.AddSfx("DragonMove1", "dragon_mozgas01", true, false, false);
        Sfx.AddSfx("DragonMove2", "dragon_mozgas02", true, false, false);
        Sfx.AddSfx("DragonMove3", "dragon_mozgas03", true, false, false);
        Sfx.AddSfx("DragonRoar1", "dragon_roar01", false, false, false);
        Sfx.AddSfx("DragonRoar2", "dragon_roar02", false, false, false);
        Sfx.AddSfx("DragonRoar3", "dragon_roar03", false, false, false);
        Sfx.AddSfx("DragonRoar4", "dragon_roar04", false, false, false);
        Sfx.AddSfx("Sword", "kard", true, false, false);
        Sfx.AddSfx("DragonFireball", "szarnyas_sarkany_tuzgolyo", true, false, false);

        // Keys are built as "Win" + count in DoAnimatePayLine; counts 2 to 5 select these, and
        // Win6 is played for a big win.
        Sfx.AddSfx("Win2", "win 2 symbol", true, false, false);
        Sfx.AddSfx("Win3", "win 3 symbol", true, false, false);
        Sfx.AddSfx("Win4", "win 4 symbol", true, false, false);
        Sfx.AddSfx("Win5", "win 5 symbol", true, false, false);
        Sfx.AddSfx("Win6", "win 6 symbol b", true, false, false);

        Sfx.AddSfx("StartMiniGame", "minigame start", true, false, false);
        Sfx.AddSfx("StopMiniGame", "minigame end", true, false, false);
        Sfx.AddSfx("TreasureBox", "kincsesladanyilik", true, false, false);

        Sfx.AddSfx("EggCrackMini1", "mini game egg crack 01", true, false, false);
        Sfx.AddSfx("EggCrackMini2", "mini game egg crack 02", true, false, false);
        Sfx.AddSfx("EggCrackMini3", "mini game egg crack 03", true, false, false);

        Sfx.AddSfx("MegaWhoosh1", "mega symbol atsuhan 01", true, false, false);
        Sfx.AddSfx("MegaWhoosh2", "mega symbol atsuhan 02", true, false, false);
        Sfx.AddSfx("MegaWhoosh3", "mega symbol atsuhan 03", true, false, false);
        Sfx.AddSfx("MegaWhoosh4", "mega symbol atsuhan 04", true, false, false);
        Sfx.AddSfx("MegaActivate1", "mega symbol activate 01", true, false, false);
        Sfx.AddSfx("MegaActivate2", "mega symbol activate 02", true, false, false);

        Sfx.AddSfx("MusicFreeSpin", "FreeSpinMusic", true, true, true);
        Sfx.AddSfx("FlameThrow", "flamethrow", false, false, false);
        Sfx.AddSfx("ShortFlame", "shortflame", true, false, false);

        Sfx.AddSfx("Mega_Egg", "dragon_egg", true, false, false);
        Sfx.AddSfx("Mega_Eye", "dragon_eye", true, false, false);
        Sfx.AddSfx("Mega_Hand", "dragon_hand", true, false, false);
        Sfx.AddSfx("Mega_Wild", "dragon_wild", true, false, false);  
        
        Sfx.AddSfx("Squeak", "squeak_old", true, false, false);
        Sfx.AddSfx("Whoosh", "boxwhoosh", true, false, false);

        // Every phase counter starts at 0, so Update runs none of the sequences until an event
        // arms them.
        mSpinPhase = 0;
        mPLEffectCnt = 0;
        mDialogOn = false;
        mPrepareFreeSpinPhase = 0;
        mEndFreeSpinPhase = 0;
        mIsFreeSpin = false;
        mNeedToCancelFadeAll = true;
    }

    /// <summary>
    /// Captures the starting transforms of the camera and the reel space. A GameSpace must exist,
    /// either assigned or found by name, because its transform is read right away.
    /// </summary>
    new void Start() {
        base.Start();

        mState = State.NOP;
        mCameraStartPos = GetMyMainCamera().gameObject.transform.localPosition;

        if (mGameSpace == null)
        {
            mGameSpace = GameObject.Find("GameSpace");
        }

        mGameSpaceStartPos = mGameSpace.transform.localPosition;
        mGameSpaceStartRot = mGameSpace.transform.eulerAngles; 

        mMusicSfxHandler = Sfx.PlaySfx("Music");

        // The six-symbol overlay is attached to reel 1.
        mOverlayReelSix = OverlayReelSix.Create(mReels[1], GameObject.Find("ReelRootPrefabSix"));

        if (mLavaPool != null)
        {
            // The lava pool stays hidden until intro step 7 shows it.
            mLavaPool.SetActive(false);
        }
    }

    void OnDisable() {
        // Unloads every sound registered under the prefix used in Awake.
        Sfx.RemoveAllSfxByPath("sfx/dragon/");
    }

    /// <summary>
    /// Each frame runs, in order: the intro step, the outro step, the mini-game step, then the
    /// delayed spin loop.
    /// </summary>
    new void Update() {
        base.Update();

        if (mPrepareFreeSpinPhase > 0) {
            DoPrepareFreeSpinPhase();
        }

        if (mEndFreeSpinPhase > 0)
        {
            DoEndFreeSpinPhase();
        }

        switch (mState) {
            case State.NOP:
                break;
            case State.MiniGameA:
                DoMiniGameA();
                break;
            default:
                break;
        }

        if (mSpinPhase > 0) {

            mSpinTime += Time.deltaTime;
            
            // The loop starts 0.42 s after ReelStartSound; at 60 fps that is about 26 frames.
            if (mSpinTime >= 0.42f) {
                mSpinHandler = Sfx.PlaySfx("Spin");
                mSpinPhase = 0;
            }

        }
    }

    /// <summary>
    /// Leaves the BigWin state so DoIsAnimatingPayLine stops holding, then makes the bottom bar's
    /// inactive background fully transparent.
    /// </summary>
    public void BigWinEnd() {
        mState = State.NOP;
        EndBigWin();

        BottomGui.mInstance.sprBgInactive.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    /// <summary>
    /// Symbols 8 and 9 play the fireball sound.
    /// </summary>
    public override void PlayScatterSfx(int aSymbol) {
        if (aSymbol == 8 || aSymbol == 9) {
            Sfx.PlaySfx("DragonFireball");
        }
    }

        /// <summary>
        /// Takes one of three paths: a big win (taken once, while mNeedBigWin is set), a line of
        /// effect symbols, or a normal line. aMore false clears compound symbols and fades
        /// everything except this line.
        /// </summary>
        public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
        {
            mPLDirection = aWin.mDirection;

            if (IsBigWin() && mNeedBigWin) {
                Debug.Log("------     Big    Win     -----------");
                // Cleared so later pay lines of the same result take the other branches.
                mNeedBigWin = false;
                mState = State.BigWin;
                mPayLineMan.HideAll();
                StartBigWin();
                // The total win is passed as an int, truncating any fraction.
                DragonBigWin.mInstance.BigWinStart(gameObject, (int)mAllWin);
                Sfx.PlaySfx("Win6");
            }
            else {
                if (IsSymbolEffect(aWin.mSymbol)) {
                    //scatter

                    if (!aMore) {
                        RemoveAllCompound();
                        FadeAllExceptPayLine(aPayLine, aCount, aWin.mDirection);
                    }
                    PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                    mState = State.PLEffect;
                    mPLEffectCnt = 0;

                    // Each of the first mCount positions holding the win symbol or the wild gets
                    // an effect, started 0.1 s later per column (column 3 starts at 0.3 s). If
                    // none match, mPLEffectCnt stays 0 and the next DoIsAnimatingPayLine call ends
                    // the state at once.
                    for (int c = 0; c < aWin.mCount; c++) {

                        int SymbolinPayLine = GetWinSymbol(aWin.mPayline, c);
                        if (SymbolinPayLine == aWin.mSymbol) {
                            ++mPLEffectCnt;
                            PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, c, new EffectDoneCallback(MyEffectDoneCallback), c * 0.1f);

                        }
                        else if (SymbolinPayLine == LocalServer.GetWildIndex())
                        {
                            ++mPLEffectCnt;
                            PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, c, new EffectDoneCallback(MyEffectDoneCallback), c * 0.1f);

                        }
                        
                    }
                    

                }
                else {

                    //normal line

                    if (!aMore) 
                    {
                        RemoveAllCompound();
                        FadeAllExceptPayLine(aPayLine, aCount, aWin.mDirection);
                    }

                    PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);

                    // Symbol 7 is passed as the wild index for counting and compounding, and only
                    // winning lines are counted.
                    int aWildCount;
                    if (aWin.mWin > 0.0f)
                    {
                        aWildCount = GetWildCountInPayline(aPayLine, aCount, 7, aWin.mDirection);
                    }
                    else
                    {
                        aWildCount = 0;
                    }
                    // Compounding runs only on mixed lines. A 3-symbol line with 1 wild blends the
                    // wild into the non-wild symbol's look; 0 wilds or 3 of 3 wilds skip it.
                    if (aWildCount > 0 && aWildCount < aCount)
                    {
                        int aNoWildindex = GetNoWildInPayline(aPayLine, aCount, 7, aWin.mDirection);
                        CompoundIt(aPayLine, aCount, 7, "symbol_wild_fade", LocalServer.mSymbols[aNoWildindex].mId, "symbol_wildfade_0", aWin.mDirection);
                    }

                    // The sound follows the first symbol in the win direction: reel 0 when
                    // mDirection is true, otherwise the last reel. Symbol 0 with a count of 4 or
                    // less plays "Sword"; otherwise a count of 3 plays "Win3".
                    if (!aMore)
                    {
                        int aSym;
                        if (aWin.mDirection) {
                            aSym = GetWinSymbol(aPayLine, 0);
                        }
                        else {
                            aSym = GetWinSymbol(aPayLine, mReels.Count - 1);
                        }

                        if (aSym == 0 && aCount <= 4) {
                            Sfx.PlaySfx("Sword");
                        }
                        else {
                            Sfx.PlaySfx("Win" + aCount);
                        }

                    }


                }
            }
            
        }


        /// <summary>
        /// Symbol-effect completion callback; DoIsAnimatingPayLine ends the PLEffect state once
        /// this brings the count to 0 or below.
        /// </summary>
        public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
        {
            --mPLEffectCnt;
        }

        /// <summary>
        /// Polled while pay lines animate. BigWin always holds. PLEffect holds until the effect
        /// count reaches 0 and then returns to NOP. Otherwise it follows the tile animations and
        /// removes compound symbols once they finish.
        /// </summary>
        public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
        {
        
            if (mState == State.BigWin) {
                return true;
            }
            else if (mState == State.PLEffect) {
                if (mPLEffectCnt <= 0) {
                    mState = State.NOP;
                    return false;
                }
                else {
                    return true;
                }
            }
            else {
                bool aBool = IsPlayingTileAnim(aPayLine, aCount, mPLDirection);
                if (!aBool) RemoveAllCompound();
                return aBool;
            }
        
        }

    /// <summary>
    /// Plays the start sound and arms the spin loop, which Update starts 0.42 s later.
    /// </summary>
    public override void ReelStartSound() {
        Sfx.PlaySfx("SpinStart");
        
        mSpinTime = 0.0f;
        mSpinPhase = 1;
    }

    public override void ReelStopped(int aReelIndex)
    {
        base.ReelStopped(aReelIndex);
        // Scatter symbol 8 is checked only when reel 0 or reel 5 stops.
        if (aReelIndex == 0 || aReelIndex == 5 ) {
                CheckScatterStopped(aReelIndex, 8);
        }
        // The spin loop stops with the last reel, and every reel plays its stop sound.
        if (aReelIndex == mReels.Count - 1) {
            Sfx.StopSfx(mSpinHandler);
        }
        Sfx.PlaySfx("SpinStop");
    }

    /// <summary>
    /// Symbol 7 plays a short flame sound.
    /// </summary>
    public override void SymbolPlayOnTile(int aSymbolIndex) {
        if (aSymbolIndex == 7) {
            Sfx.PlaySfx("ShortFlame");
        }
    }

    /// <summary>
    /// Arms the intro at step 1 and swaps to the free-spin music before base.PrepareFreeSpin runs.
    /// </summary>
    public override void PrepareFreeSpin() {
        mPrepareFreeSpinPhase = 1;
        Sfx.StopSfx(mMusicSfxHandler);
        mMusicSfxHandler = Sfx.PlaySfx("MusicFreeSpin");
        base.PrepareFreeSpin();
    }

    /// <summary>
    /// The spin button stays blocked until outro step 2 unlocks it after the popup closes.
    /// </summary>
    public override void DoneFreeSpin() {
        base.DoneFreeSpin();
        mIgnoreSpinButton = true;
        mEndFreeSpinPhase = 1;
        mIsFreeSpin = false;
    }

    /// <summary>
    /// Finds the camera's SplineMover with the given Id, or null if none has it. Callers use the
    /// result directly, so Ids 1 (type 6 bonus), 2 (free spins) and 3 (egg bonus) must exist.
    /// </summary>
    SplineMover GetSplineMover(int aWhat) {
        SplineMover[] aSplines = GetMyMainCamera().GetComponents<SplineMover>();

        for (int a = 0; a < aSplines.Length; ++a) {
            if (aSplines[a].Id == aWhat) {
                return aSplines[a];
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the bonus type from the first winning, or uses 0 if there are no winnings. Type 6
    /// flies spline 1 in 0.5 s and starts DragonBonusGame at step 1. Any other type flies spline 3
    /// in 0.4 s and starts the egg bonus at step 100.
    /// </summary>
    public override void StartBonus() {
        base.StartBonus();
        bigDragon.GetComponent<BgHumanAnimation>().SetAnimIdle();
        mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
        mPayLineMan.Hide();

        int mMiniGameType = 0;

        if ( mWinnings.Count > 0 )
        {
            mMiniGameType = mWinnings[0].mBonusType;
        }

        Debug.Log("dragon minigame type : " + mMiniGameType);

        if(mMiniGameType == 6)
        {

            mState = State.MiniGameA;
            mMiniGamePhase = 1;

            SplineMover aSpliner = GetSplineMover(1);
            aSpliner.SetBegining(DGame.GetMyMainCamera().gameObject.transform.position);
            aSpliner.TeleportBegin();
            aSpliner.GoEnd(gameObject, 0.5f);

            DragonBonusGame.mInstance.MiniGamePreInit();

        }
        else
        {
            mState = State.MiniGameA;
            mMiniGamePhase = 100;

            SplineMover aSpliner = GetSplineMover(3);
            aSpliner.SetBegining(DGame.GetMyMainCamera().gameObject.transform.position);
            aSpliner.TeleportBegin();
            aSpliner.GoEnd(gameObject, 0.4f);

            DragonBonusGameEggs.mInstance.MiniGamePreInit();
        }

    }

    /// <summary>
    /// Switches back to the base music. The default of -1, or any value not above 0, leaves
    /// mMiniGamePhase unchanged.
    /// </summary>
    public void MiniGameEndAndCameraStartBack(int aMiniGamePhase = -1)
    {
        Sfx.StopSfx(mMusicSfxHandler);
        mMusicSfxHandler = Sfx.PlaySfx("Music");

        if (aMiniGamePhase > 0)
        {
            mMiniGamePhase = aMiniGamePhase;
        }
    }

    /// <summary>
    /// Only steps 4, 6, 104 and 106 act here; every other step waits for a spline callback or an
    /// outside phase change.
    /// </summary>
    void DoMiniGameA() {
        switch (mMiniGamePhase) {

            // Sends the camera back along spline 1, then waits at step 5.
            case 4:
				SplineMover aRiser = GetSplineMover(1);
                aRiser.GoHome(gameObject, 0.5f);
                mMiniGamePhase = 5;
                break;

            case 6:
                
                // Puts the reel space back at its start pose, collapses the table, shows the frame
                // and ends the bonus.
                mGameSpace.SetActive(true);
                mGameSpace.transform.localPosition = mGameSpaceStartPos;
                mGameSpace.transform.eulerAngles = mGameSpaceStartRot; 

                if (DragonBigWin.mInstance.zenleraDragonTable != null)
                {
                    DragonBigWin.mInstance.zenleraDragonTable.GetComponent<Animation>().Play("collapse");
                }

                if (mGameSpaceFrame != null)
                {
                    mGameSpaceFrame.SetActive(true);
                }

                DragonBonusGame.mInstance.MiniGameEnd();
                EndBonus();
                mState = State.NOP;
                mMiniGamePhase = 0;
                break;

            // Sends the camera back along spline 3; SplineMoverAtHome then moves 105 to 106.
            case 104:
                SplineMover aSpliner = GetSplineMover(3);
                aSpliner.GoHome(gameObject, 0.5f);
                mMiniGamePhase = 105;
                break;

            case 106:
                
                DragonBonusGameEggs.mInstance.MiniGameEnd();
                EndBonus();
                mState = State.NOP;
                mMiniGamePhase = 0;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called when a spline reaches its end (GoEnd was given this gameObject). Step 1 becomes 3 and
    /// step 100 becomes 103, starting the matching mini-game. Intro step 9 becomes 10; that check
    /// runs separately from the mini-game checks.
    /// </summary>
    public void SplineMoverAtEnd() {
        if (mMiniGamePhase == 1) {
            mMiniGamePhase = 3;

            DragonBonusGame.mInstance.MiniGameInit();

            if (mLavaPool != null)
            {
                mLavaPool.SetActive(false);
            }
        }
        else if(mMiniGamePhase == 100)
        {
            mMiniGamePhase = 103;

            DragonBonusGameEggs.mInstance.MiniGameInit();
        }

        if (mPrepareFreeSpinPhase == 9)
        {
            mPrepareFreeSpinPhase = 10;
        }
    }

    /// <summary>
    /// Called when a spline returns home: mini-game step 3 becomes 6, step 105 becomes 106, and
    /// outro step 5 becomes 6.
    /// </summary>
    public void SplineMoverAtHome()
    {
        if (mMiniGamePhase == 3)
        {
            mMiniGamePhase = 6;
          
        }
        else if (mMiniGamePhase == 105)
        {
            mMiniGamePhase = 106;
        }

        if (mEndFreeSpinPhase == 5)
        {
            mEndFreeSpinPhase = 6;
        }
    }

    /// <summary>
    /// Intro steps: 1 opens the popup; 2 waits for it to close; then 0.5 s, 0.5 s, 2 s, 1 s and 2 s
    /// timed steps (3 to 7); 9 waits for spline 2; 10 places the reels; 11 waits 1 s. That is 7 s
    /// of timers plus the popup and the flight.
    /// </summary>
    void DoPrepareFreeSpinPhase() {
        if (mPrepareFreeSpinPhase == 1) {
            mCnt = 0.0f;
            mPrepareFreeSpinPhase = 2;

            mFreeSpinEndWhithoutMiniGame = false;

            mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonFreeSpinStart, "" + GetFreeSpinWon(), gameObject, 10);
        }

        else if (mPrepareFreeSpinPhase == 2) {
            
            if (!mDialogOn) {
                // When free spins are already running, this skips the cinematic and only unlocks
                // the spin button.
                if (mIsFreeSpin)
                {
                    mCnt = 0.0f;
                    mPrepareFreeSpinPhase = 0;
                    mIgnoreSpinButton = false;
                    BottomGui.FreeSpinButtonBlinkStart();
                }
                else
                {
                    mCnt = 0.0f;
                    mPrepareFreeSpinPhase = 3;
                    mIsFreeSpin = true;
                }
            }
        }
        else if (mPrepareFreeSpinPhase == 3)
        {
            
            mCnt += Time.deltaTime;

            if (mCnt > 0.5f)
            {
                mCnt = 0.0f;
                mPrepareFreeSpinPhase = 4;

                if (DragonBigWin.mInstance.zenleraDragonTable != null)
                {

                    // The table explodes and the reel frame is hidden together.
                    DragonBigWin.mInstance.zenleraDragonTable.GetComponent<Animation>().Play("explode");

                }
                
                if (mGameSpaceFrame != null)
                {
                    mGameSpaceFrame.SetActive(false);
                }
            }

        }
        else if (mPrepareFreeSpinPhase == 4)
        {
            mCnt += Time.deltaTime;

            if (mCnt > 0.5f)
            {
                mCnt = 0.0f;
                mPrepareFreeSpinPhase = 5;

                bigDragon.GetComponent<BgHumanAnimation>().SetAnimHappy(false, 0.0f, 1);

				// Tilts the camera to -13 degrees on x over 1 s after a 0.5 s delay, while camera
				// shake and the light effects start.
				iTween.RotateTo(GetMyMainCamera().gameObject, iTween.Hash("x", -13.0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 0.5f));
				GetMyMainCamera().gameObject.GetComponent<CameraShake>().enabled = true;

                DragonBigWin.mInstance.dragonDirectionalLight.GetComponent<ColorChange>().StartColorChange();
                DragonBigWin.mInstance.dragonLightAnim.GetComponent<Animation>().Play("Take 001");

                // Random.Range with ints excludes the maximum, so this gives 1 to 3, matching
                // DragonMove1 to DragonMove3.
                Sfx.PlaySfx("DragonMove" + UnityEngine.Random.Range(1,4));

                mGameSpace.SetActive(false);
            }

        }
        else if (mPrepareFreeSpinPhase == 5)
        {
            mCnt += Time.deltaTime;

            if (mCnt > 2.0f)
            {
                mCnt = 0.0f;
                mPrepareFreeSpinPhase = 6;

                // Range(1, 5) gives 1 to 4, and 3 is turned into 4. Only roars 1, 2 and 4 play,
                // with odds 1/4, 1/4 and 1/2.
                int roarHandler = UnityEngine.Random.Range(1, 5);
                if (roarHandler == 3) roarHandler = 4;
                int rh = Sfx.PlaySfx("DragonRoar" + roarHandler);

                // The roar and the flame share one random volume from 0.9 to 1.0, but each gets
                // its own pitch from 0.85 to 1.15.
                float volx = UnityEngine.Random.Range(0.9f, 1.0f);

                Sfx.SetSfxVolume(rh, volx, false);
                Sfx.SetSfxPitch(rh, UnityEngine.Random.Range(0.85f, 1.15f));

                int fh = Sfx.PlaySfx("FlameThrow");

                Sfx.SetSfxVolume(fh, volx, false);
                Sfx.SetSfxPitch(fh, UnityEngine.Random.Range(0.85f, 1.15f));

            }

        }
        else if (mPrepareFreeSpinPhase == 6)
        {
            mCnt += Time.deltaTime;

            if (mCnt > 1.0f)
            {
                mCnt = 0.0f;
                mPrepareFreeSpinPhase = 7;

				// Tilts the camera back to 0 on x over 1 s after a 1 s delay.
				iTween.RotateTo(GetMyMainCamera().gameObject, iTween.Hash("x", 0.0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 1.0f));

            
            }

        }

        else if (mPrepareFreeSpinPhase == 7)
        {
            mCnt += Time.deltaTime;

            if (mCnt > 2.0f)
            {
                mCnt = 0.0f;
                mPrepareFreeSpinPhase = 9;

                // Flies the camera from where it is now along spline 2 in 1.6 s; step 9 then waits
                // for SplineMoverAtEnd.
                SplineMover aSpliner = GetSplineMover(2);
                aSpliner.SetBegining(DGame.GetMyMainCamera().gameObject.transform.position);
                aSpliner.TeleportBegin();
                aSpliner.GoEnd(gameObject, 1.6f);

                if (mLavaPool != null)
                {
                    mLavaPool.SetActive(true);
                }

            }

        }
        else if (mPrepareFreeSpinPhase == 10)
        {
            // Step 10 finishes within one frame, and mCnt ends at 0.
            mCnt += Time.deltaTime;
            mCnt = 0.0f;
            mPrepareFreeSpinPhase = 11;

            mGameSpace.SetActive(true);
            mGameSpace.transform.localPosition = mGameSpaceFreeSpinEndPos.localPosition;
            mGameSpace.transform.rotation = mGameSpaceFreeSpinEndPos.rotation;

            if (DragonBigWin.mInstance.zenleraDragonTable != null)
            {

                DragonBigWin.mInstance.zenleraDragonTable.GetComponent<Animation>().Play("collapse");

            }
        }
        else if (mPrepareFreeSpinPhase == 11)
        {
            mCnt += Time.deltaTime;

            if (mCnt > 1.0f)
            {
                mCnt = 0.0f;
                mPrepareFreeSpinPhase = 0;
                mIgnoreSpinButton = false;
                BottomGui.FreeSpinButtonBlinkStart();

                if (mGameSpaceFrame != null)
                {
                    mGameSpaceFrame.SetActive(true);
                }

                // The big dragon stays hidden for the rest of the free spins; outro step 1 shows
                // it again.
                bigDragon.SetActive(false);
            }

        }
    }

            /// <summary>
            /// Outro steps: 1 shows the dragon and the total-won popup; 2 waits for it to close,
            /// then unlocks spin and adds the winnings; 3 waits 0.5 s; 4 waits 1 s and hides the
            /// reels; 5 waits for the spline to return home; 6 restores the scene.
            /// </summary>
            void DoEndFreeSpinPhase()
            {
                if (mEndFreeSpinPhase == 1)
                {

                    bigDragon.SetActive(true);
                    mDialogOn = true;
                    InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonFreeSpinEnd, "" + mFreeSpinWon, gameObject, 1);
                    ++mEndFreeSpinPhase;
                    mCnt = 0.0f;
                }
                else if (mEndFreeSpinPhase == 2)
                {
                    if (!mDialogOn)
                    {
                        mCnt = 0.0f;
                        mEndFreeSpinPhase = 3;
                        mIgnoreSpinButton = false;

                        AddFreeSpinWon();

                    }
                }
                else if (mEndFreeSpinPhase == 3)
                {
                    mCnt += Time.deltaTime;

                    if (mCnt > 0.5f)
                    {

                        // The table explodes only when no mini-game follows.
                        if (mFreeSpinEndWhithoutMiniGame)
                        {
                            if (DragonBigWin.mInstance.zenleraDragonTable != null)
                            {
                                DragonBigWin.mInstance.zenleraDragonTable.GetComponent<Animation>().Play("explode");
                            }

                            if (mGameSpaceFrame != null)
                            {
                                mGameSpaceFrame.SetActive(false);
                            }
                        }
                        mCnt = 0.0f;
                        mEndFreeSpinPhase = 4;

                    }

                }
                else if (mEndFreeSpinPhase == 4)
                {
                    mCnt += Time.deltaTime;

                    if (mCnt > 1.0f)
                    {
                        mGameSpace.SetActive(false);

                        // With no mini-game, the camera returns along spline 2 in 1.5 s. Otherwise
                        // the sequence ends here and the bonus starts, with the reel space still
                        // hidden.
                        if (mFreeSpinEndWhithoutMiniGame)
                        {
                            
                            SplineMover aSpliner = GetSplineMover(2);
                            aSpliner.GoHome(gameObject, 1.5f);
                            mCnt = 0.0f;
                            mEndFreeSpinPhase = 5;

                        }
                        else
                        {
                            mEndFreeSpinPhase = 0;
                            StartDelayedBonusGame();
                        }
                    }

                }
                else if (mEndFreeSpinPhase == 6)
                {
                    mCnt += Time.deltaTime;

                    if (mLavaPool != null)
                    {
                        mLavaPool.SetActive(false);
                    }
                    
                    // The reel space goes back to its start pose, the table collapses, the frame
                    // shows and the flag is reset for the next round.
                    mGameSpace.SetActive(true);
                    mGameSpace.transform.localPosition = mGameSpaceStartPos;
                    mGameSpace.transform.eulerAngles = mGameSpaceStartRot; 

                    if (DragonBigWin.mInstance.zenleraDragonTable != null)
                    {
                        DragonBigWin.mInstance.zenleraDragonTable.GetComponent<Animation>().Play("collapse");
                    }
                    if (mGameSpaceFrame != null)
                    {
                        mGameSpaceFrame.SetActive(true);
                    }

                    mFreeSpinEndWhithoutMiniGame = false;

                    mCnt = 0.0f;
                    mEndFreeSpinPhase = 0;
                }
            }

    /// <summary>
    /// Popup close callback. The jackpot popup restores the HUD and finishes its animation; any
    /// other id clears mDialogOn, which releases the waiting steps.
    /// </summary>
    public void PopUpEnd(int aId) {
        if (aId == (int)InGameGui.PopUpState.WonJackPot) {
           
            mJPDialogOn = false;
            mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
            DoneJackpotWinAnim();
        }
        else {
            mDialogOn = false;
        }
    }

   

    void OnBuyChipsButtonPressed() {
       
    }

    /// <summary>
    /// The dragon's happy animation plays only when the intro is idle, no free spins remain and the
    /// win is not a big win.
    /// </summary>
    public override void OnWinEvent()
    {
        if ((mPrepareFreeSpinPhase == 0) && (mFreeSpinCount <= 0) && (!IsBigWin()))
        {
            bigDragon.GetComponent<BgHumanAnimation>().SetAnimHappy(false, 3.0f, 0);
        }

    }

}
