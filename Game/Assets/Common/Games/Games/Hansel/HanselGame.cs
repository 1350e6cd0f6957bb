/*
 * Drives one slot game's scene on top of DGame. It registers and plays the game's sounds, animates
 * winning pay lines, and sequences the free-spin and bonus mini-game transitions. Each frame,
 * Update polls small integer phase counters for free-spin start, free-spin end and the mini game.
 * Public methods, popup-close callbacks and base-class overrides set those counters to start or
 * advance each sequence. The State value tells DoIsAnimatingPayLine whether a big win, a batch of
 * symbol effects or ordinary tile animations are in progress, and mPLEffectCnt counts the effects
 * still running. The main music is muted rather than stopped while a second track held in
 * mOtherMusicSfxHandler plays for free spins or the mini game.
 */
using UnityEngine;

public class HanselGame : DGame
{
    /// <summary>
    /// Selects how DoIsAnimatingPayLine answers and whether Update runs the mini-game step; NOP is
    /// the idle value set in Start and after each sequence ends.
    /// </summary>
    private enum State
    {
        NOP = 0,
        PLEffect,
        MiniGameA,
        BigWin
    }

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it points at this game only while this component
    /// exists.
    /// </summary>
    public static HanselGame mInstance = null;

    private HanselGame.State mState;

    private float mAnimCnt;

    private int mPLAnimPhase;

    private int mPLAPayLine;

    private int mPLACount;

    /// <summary>
    /// Handle of the looping main music; other sequences mute it with volume 0 and restore it with
    /// volume 1 instead of stopping it.
    /// </summary>
    public int mMusicSfxHandler = -1;

    /// <summary>
    /// Handle of whichever extra track is playing, either the free-spin music or a mini-game track;
    /// -1 means none.
    /// </summary>
    public int mOtherMusicSfxHandler = -1;

    /// <summary>
    /// Handle of the spin loop sound, started from Update and stopped when the last reel stops.
    /// </summary>
    private int mSpinHandler;

    private float mSpinTime;

    /// <summary>
    /// 1 while waiting to start the spin loop after the start sound, 0 otherwise; mSpinTime counts
    /// the seconds of that wait.
    /// </summary>
    private int mSpinPhase;

    /// <summary>
    /// Number of symbol effects still playing on the current pay line; each started effect adds one
    /// and MyEffectDoneCallback subtracts one.
    /// </summary>
    private int mPLEffectCnt;

    /// <summary>
    /// Set when a free-spin popup opens and cleared by PopUpEnd for any id except 77; the
    /// end-of-free-spin sequence waits on it.
    /// </summary>
    private bool mDialogOn;

    private float mCnt;

    /// <summary>
    /// Bonus step: 1 after StartBonus, 3 when the camera reaches the end, 4 to start the return, 5
    /// while returning, 6 when home, and 7 after the bonus has been closed.
    /// </summary>
    private int mMiniGamePhase;

    private float mMiniGameTime;

    public GameObject mKidHansel;

    /// <summary>
    /// Free-spin intro step: 1 requested, 2 popup shown, 0 done; Update runs it each frame while it
    /// is above 0.
    /// </summary>
    private int mPrepareFreeSpinPhase;

    /// <summary>
    /// Free-spin outro step: 1 requested, 2 popup shown, 3 waiting for the popup to close, 0 done.
    /// </summary>
    private int mEndFreeSpinPhase;

    private void OnDestroy()
    {
        // Clearing the static instance first means mInstance no longer points at this object when
        // the base teardown runs.
        HanselGame.mInstance = null;
        this.GameDestroy();
    }

    private void Awake()
    {
        HanselGame.mInstance = this;
        DGame.mGameID = "hansel";
        this.mAtlas = DGame.GetUIAtlas("Atlases/SM_Hansel_Anims");
        base.Awake();
        DGame.LoadBaseSfx();
        // The sounds below are registered under this folder path; OnDisable removes everything
        // registered under the same path.
        Sfx.CreateSfxPlayer("sfx/hansel/");
        Sfx.AddSfx("SpinStart", "hansel-spin-start", true, false, false);
        Sfx.AddSfx("SpinStop", "hansel-spin-end", true, false, false);
        Sfx.AddSfx("Spin", "hansel-spin-loop", true, true, false);
        Sfx.AddSfx("Music", "HanselMusic", true, true, true);
        Sfx.AddSfx("Music_2", "Hansel_Freeplay", true, true, true);
        Sfx.AddSfx("SymbolFree", "bogracsban forognak gyerekek mono", true, false, false);
        Sfx.AddSfx("Symbol7", "boszorkany mono", true, false, false);
        Sfx.AddSfx("Win2", "nyeres 2", true, false, false);
        Sfx.AddSfx("Win3", "nyeres 3", true, false, false);
        Sfx.AddSfx("Win4", "nyeres 4", true, false, false);
        Sfx.AddSfx("Win5", "nyeres 5", true, false, false);
        Sfx.AddSfx("StartFree", "freespin kezdodik", true, false, false);
        Sfx.AddSfx("EndFree", "freespin vege", true, false, false);
        Sfx.AddSfx("Lolipop", "hansel_gretel nyalokat nyalnak mono", true, false, false);
        Sfx.AddSfx("Thunder", "kishaz mennydorges mono", true, false, false);
        Sfx.AddSfx("Tremble", "kuglof megremeg mono", true, false, false);
        Sfx.AddSfx("LittleMan", "mezeskalacs emberke mono", true, false, false);
        Sfx.AddSfx("BonusEnd", "mini game end", true, false, false);
        Sfx.AddSfx("StartBonusGame", "mini game start", true, false, false);
        Sfx.AddSfx("MiniStartLoop", "mini game indito kep loop", true, true, false);
        Sfx.AddSfx("MiniMusic", "mini game music 30sec", true, true, true);
        Sfx.AddSfx("HiddenFind", "mini game targy megtalalasa mono", true, false, false);
        Sfx.AddSfx("MiniNoPoint", "mini game end pont nelkul", true, false, false);
        Sfx.AddSfx("MiniWithPoint", "mini game end pontokkal", true, false, false);
        Sfx.AddSfx("Fire", "minigame ust a tuzon loop", true, true, false);
        Sfx.AddSfx("Unused1", "kuglofbol nyaloka lesz mono", true, false, false);
        Sfx.AddSfx("Unused2", "nyalokabol kuglof es megint nyaloka mono", true, false, false);
        // All sequence counters start at 0, so no phase runs until one is requested.
        this.mSpinPhase = 0;
        this.mPLEffectCnt = 0;
        this.mDialogOn = false;
        this.mPrepareFreeSpinPhase = 0;
        this.mEndFreeSpinPhase = 0;
    }

    private void Start()
    {
        base.Start();
        this.mState = HanselGame.State.NOP;
        // The main music starts once here and keeps playing; later code only changes its volume.
        this.mMusicSfxHandler = Sfx.PlaySfx("Music");
    }

    private void OnDisable()
    {
        Sfx.RemoveAllSfxByPath("sfx/hansel/");
    }

    /// <summary>
    /// Runs any pending free-spin intro, outro and mini-game steps, then times the gap between the
    /// spin start sound and the spin loop. Example: with mSpinTime at 0.40 and a 0.03 s frame, it
    /// reaches 0.43, which is at least 0.42, so the loop starts and mSpinPhase drops to 0.
    /// </summary>
    private void Update()
    {
        base.Update();
        if (this.mPrepareFreeSpinPhase > 0)
        {
            this.DoPrepareFreeSpinPhase();
        }
        if (this.mEndFreeSpinPhase > 0)
        {
            this.DoEndFreeSpinPhase();
        }
        if (this.mState == HanselGame.State.MiniGameA)
        {
            this.DoMiniGameA();
        }
        if (this.mSpinPhase > 0)
        {
            this.mSpinTime += Time.deltaTime;
            if (this.mSpinTime >= 0.42f)
            {
                this.mSpinHandler = Sfx.PlaySfx("Spin");
                this.mSpinPhase = 0;
            }
        }
    }

    /// <summary>
    /// Return path from the big-win presentation; resetting State lets DoIsAnimatingPayLine report
    /// false again.
    /// </summary>
    public void BigWinEnd()
    {
        this.mState = HanselGame.State.NOP;
        this.EndBigWin();
    }

    public override void SymbolPlayOnTile(int aSymbolIndex)
    {
    }

    /// <summary>
    /// Only symbols 9 and 10 have scatter sounds here; any other index plays nothing.
    /// </summary>
    public override void PlayScatterSfx(int aSymbol)
    {
        if (aSymbol == 9)
        {
            Sfx.PlaySfx("SymbolFree");
        }
        else if (aSymbol == 10)
        {
            Sfx.PlaySfx("Thunder");
        }
    }

    /// <summary>
    /// Presents one winning line. The first call that finds a big win still pending shows the big
    /// win instead of the line and sets State so the line waits for BigWinEnd. Otherwise, symbols
    /// with an effect get per-tile effects, and other wins get the tile animation plus a wild
    /// overlay when needed. A sound plays only for the last line, when aMore is false.
    /// </summary>
    public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
    {
        if (this.IsBigWin() && this.mNeedBigWin)
        {
            Debug.Log("------     Big    Win     -----------");
            // Cleared so that later lines in the same round take the normal line path.
            this.mNeedBigWin = false;
            this.mState = HanselGame.State.BigWin;
            this.mPayLineMan.HideAll();
            this.StartBigWin();
            HanselBigWin.mInstance.BigWinStart(base.gameObject, (int)this.mAllWin);
        }
        else
        {
            if (this.IsSymbolEffect(aWin.mSymbol))
            {
                this.PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                this.mState = HanselGame.State.PLEffect;
                // The counter restarts for each line; each effect started adds one and its
                // callback subtracts one.
                this.mPLEffectCnt = 0;
                for (int i = 0; i < aWin.mCount; i++)
                {
                    int winSymbol = this.GetWinSymbol(aWin.mPayline, i);
                    if (winSymbol == aWin.mSymbol)
                    {
                        this.mPLEffectCnt++;
                        // Start delays are staggered by 0.1 s per position, so the tile at index 3
                        // starts 0.3 s after index 0.
                        this.PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, i, new EffectDoneCallback(this.MyEffectDoneCallback), (float)i * 0.1f);
                    }
                    else if (winSymbol == LocalServer.GetWildIndex())
                    {
                        this.mPLEffectCnt++;
                        this.PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, i, new EffectDoneCallback(this.MyEffectDoneCallback), (float)i * 0.1f);
                    }
                }
            }
            else
            {
                this.PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                int wildCountInPayline;
                // Wilds are counted only for a paying win; a zero-value win skips the overlay.
                if (aWin.mWin > 0f)
                {
                    wildCountInPayline = this.GetWildCountInPayline(aPayLine, aCount, 8, true);
                }
                else
                {
                    wildCountInPayline = 0;
                }
                int num = wildCountInPayline;
                // The overlay is used only for a mix of wilds and other symbols. With aCount 4,
                // one wild gives 1, which lies between 0 and 4, so the line is compounded; four
                // wilds give 4, which is not below 4.
                if (num > 0 && num < aCount)
                {
                    int noWildInPayline = this.GetNoWildInPayline(aPayLine, aCount, 8, true);
                    // Overlays the wild tiles using the id of the non-wild symbol found on the
                    // line; RemoveAllCompound in DoIsAnimatingPayLine clears this once the tile
                    // animations stop.
                    this.CompoundIt(aPayLine, aCount, 8, "symbol_wild", LocalServer.mSymbols[noWildInPayline].mId, "symbol_wildfade_0", true);
                }
            }
            if (!aMore)
            {
                // The sound is chosen by the symbol at position 0 of the line, falling back to a
                // count-based win sound: aCount 3 gives "Win3". Awake registers only Win2 to Win5.
                int winSymbol2 = this.GetWinSymbol(aPayLine, 0);
                if (winSymbol2 == 4)
                {
                    Sfx.PlaySfx("LittleMan");
                }
                else if (winSymbol2 == 5 || winSymbol2 == 6)
                {
                    Sfx.PlaySfx("Lolipop");
                }
                else if (winSymbol2 == 7)
                {
                    Sfx.PlaySfx("Symbol7");
                }
                else
                {
                    Sfx.PlaySfx("Win" + aCount);
                }
            }
        }
    }

    /// <summary>
    /// Completion callback handed to PlaySymbolEffect; only the counter matters here, so its
    /// arguments are ignored.
    /// </summary>
    public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
    {
        this.mPLEffectCnt--;
    }

    /// <summary>
    /// Polled while a line is shown. A big win stays true until BigWinEnd. An effect batch ends
    /// when the counter drops to 0 or below, which also resets State. Otherwise the result follows
    /// the tile animation, and wild overlays are removed once that stops.
    /// </summary>
    public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
    {
        if (this.mState == HanselGame.State.BigWin)
        {
            return true;
        }
        if (this.mState == HanselGame.State.PLEffect)
        {
            if (this.mPLEffectCnt <= 0)
            {
                this.mState = HanselGame.State.NOP;
                return false;
            }
            return true;
        }
        else
        {
            bool flag = this.IsPlayingTileAnim(aPayLine, aCount, true);
            if (!flag)
            {
                this.RemoveAllCompound();
            }
            return flag;
        }
    }

    /// <summary>
    /// Plays the start sound and arms Update to begin the spin loop 0.42 s later.
    /// </summary>
    public override void ReelStartSound()
    {
        Sfx.PlaySfx("SpinStart");
        this.mSpinTime = 0f;
        this.mSpinPhase = 1;
    }

    /// <summary>
    /// On each reel stop it checks scatter symbols 9, 10 and 11 and plays Tremble once for each of
    /// rows 0 to 3 whose symbol animates. It also stops the spin loop on the last reel and always
    /// plays the stop sound.
    /// </summary>
    public override void ReelStopped(int aReelIndex)
    {
        base.ReelStopped(aReelIndex);
        this.CheckScatterStopped(aReelIndex, 9);
        this.CheckScatterStopped(aReelIndex, 10);
        this.CheckScatterStopped(aReelIndex, 11);
        for (int i = 0; i < 4; ++i)
        {
            if (this.AnimateSymbolOnReel(aReelIndex, i) == true)
            {
                Sfx.PlaySfx("Tremble");
            }
        }
        // The last reel has index mReels.Count - 1, so with five reels that is index 4.
        if (aReelIndex == this.mReels.Count - 1)
        {
            Sfx.StopSfx(this.mSpinHandler);
        }
        Sfx.PlaySfx("SpinStop");
    }

    /// <summary>
    /// Mutes the main music and replaces any extra track with the mini-game start loop; stopping
    /// the old track first keeps its handle from being overwritten while it still plays.
    /// </summary>
    public void MiniGameSfxStartLoop()
    {
        Sfx.SetSfxVolume(this.mMusicSfxHandler, 0f, true);
        if (this.mOtherMusicSfxHandler >= 0)
        {
            Sfx.StopSfx(this.mOtherMusicSfxHandler);
            this.mOtherMusicSfxHandler = -1;
        }
        this.mOtherMusicSfxHandler = Sfx.PlaySfx("MiniStartLoop");
    }

    /// <summary>
    /// Replaces the start loop with the mini-game music in the same handle.
    /// </summary>
    public void MiniGameSfxMusic()
    {
        Sfx.StopSfx(this.mOtherMusicSfxHandler);
        this.mOtherMusicSfxHandler = Sfx.PlaySfx("MiniMusic");
    }

    /// <summary>
    /// Restores the main music and stops the extra track, marking the handle -1 for none.
    /// </summary>
    public void MiniGameSfxStop()
    {
        Sfx.SetSfxVolume(this.mMusicSfxHandler, 1f, true);
        Sfx.StopSfx(this.mOtherMusicSfxHandler);
        this.mOtherMusicSfxHandler = -1;
    }

    /// <summary>
    /// Sets the intro phase before calling the base so that Update picks it up; the free-spin track
    /// plays over the muted main music until DoneFreeSpin.
    /// </summary>
    public override void PrepareFreeSpin()
    {
        this.mPrepareFreeSpinPhase = 1;
        Sfx.SetSfxVolume(this.mMusicSfxHandler, 0f, true);
        this.mOtherMusicSfxHandler = Sfx.PlaySfx("Music_2");
        base.PrepareFreeSpin();
    }

    /// <summary>
    /// Blocks the spin button until the outro's last step clears mIgnoreSpinButton, then restores
    /// the main music, stops the free-spin track and plays the end sound.
    /// </summary>
    public override void DoneFreeSpin()
    {
        base.DoneFreeSpin();
        this.mIgnoreSpinButton = true;
        this.mEndFreeSpinPhase = 1;
        Sfx.SetSfxVolume(this.mMusicSfxHandler, 1f, true);
        Sfx.StopSfx(this.mOtherMusicSfxHandler);
        this.mOtherMusicSfxHandler = -1;
        Sfx.PlaySfx("EndFree");
    }

    /// <summary>
    /// Returns the first SplineMover on the main camera whose Id matches, or null when none does;
    /// GetHOCtrl does the same for HOCtrl.
    /// </summary>
    private SplineMover GetSplineMover(int aWhat)
    {
        SplineMover[] components = DGame.GetMyMainCamera().GetComponents<SplineMover>();
        for (int i = 0; i < components.Length; i++)
        {
            if (components[i].Id == aWhat)
            {
                return components[i];
            }
        }
        return null;
    }

    public HOCtrl GetHOCtrl(int aWhat = 0)
    {
        HOCtrl[] components = DGame.GetMyMainCamera().GetComponents<HOCtrl>();
        for (int i = 0; i < components.Length; i++)
        {
            if (components[i].Id == aWhat)
            {
                return components[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Starts the bonus. It raises the spin canvas, switches the HUD, hides the pay lines and sets
    /// phase 1, then sends the camera mover from the camera's current position to its end point
    /// over 1 second.
    /// </summary>
    public override void StartBonus()
    {
        base.StartBonus();
        BottomGui.mInstance.SetSpinCanvasPosition(true);
        this.mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
        this.mPayLineMan.Hide();
        this.mState = HanselGame.State.MiniGameA;
        this.mMiniGamePhase = 1;
        SplineMover splineMover = this.GetSplineMover(0);
        // The beginning is reset to where the camera is now, so the return trip lands on the same
        // spot.
        splineMover.SetBegining(DGame.GetMyMainCamera().gameObject.transform.position);
        splineMover.TeleportBegin();
        splineMover.GoEnd(base.gameObject, 1f);
        HanselBonusGameMan.mInstance.MiniGamePreInit();
    }

    public void SplineMoverAtEnd()
    {
        // Phase 3 has no Update step of its own; it waits for MiniGameEndAndCameraStartBack to set
        // 4.
        this.mMiniGamePhase = 3;
        HanselBonusGameMan.mInstance.MiniGameInit();
    }

    public void MiniGameEndAndCameraStartBack()
    {
        this.mMiniGamePhase = 4;
        Sfx.PlaySfx("BonusEnd");
    }

    public void SplineMoverAtHome()
    {
        this.mMiniGamePhase = 6;
    }

    /// <summary>
    /// Acts on two phases only. Phase 4 sends the camera home and moves to 5. After
    /// SplineMoverAtHome sets 6, it lowers the spin canvas, ends the bonus and leaves phase 7, so
    /// this step runs once.
    /// </summary>
    private void DoMiniGameA()
    {
        int num = this.mMiniGamePhase;
        if (num != 4)
        {
            if (num == 6)
            {
                BottomGui.mInstance.SetSpinCanvasPosition(false);
                this.EndBonus();
                this.mState = HanselGame.State.NOP;
                this.mMiniGamePhase++;
            }
        }
        else
        {
            SplineMover splineMover = this.GetSplineMover(0);
            splineMover.GoHome(base.gameObject, 1f);
            this.mMiniGamePhase = 5;
        }
    }

    /// <summary>
    /// Phase 1 shows the free-spin start popup with the number of spins won and moves to 2. Phase 2
    /// runs on the next frame, starts the free-spin presentation and ends the sequence.
    /// </summary>
    private void DoPrepareFreeSpinPhase()
    {
        if (this.mPrepareFreeSpinPhase == 1)
        {
            this.mCnt = 0f;
            this.mPrepareFreeSpinPhase = 2;
            this.mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.HanselFreeSpinStart, string.Empty + this.GetFreeSpinWon(), base.gameObject, 10);
        }
        else if (this.mPrepareFreeSpinPhase == 2)
        {
            this.mCnt = 0f;
            this.mPrepareFreeSpinPhase = 0;
            HanselBigWin.mInstance.FreeSpinStart();
        }
    }

    /// <summary>
    /// Phase 1 shows the end popup with mFreeSpinWon. Phase 2 adds the winnings and starts the end
    /// presentation. Phase 3 waits until PopUpEnd clears mDialogOn, then re-enables spinning and
    /// ends the free spins.
    /// </summary>
    private void DoEndFreeSpinPhase()
    {
        if (this.mEndFreeSpinPhase == 1)
        {
            this.mCnt = 0f;
            this.mEndFreeSpinPhase = 2;
            this.mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.HanselFreeSpinEnd, string.Empty + this.mFreeSpinWon, base.gameObject, 1);
        }
        else if (this.mEndFreeSpinPhase == 2)
        {
            this.mEndFreeSpinPhase = 3;
            this.AddFreeSpinWon();
            HanselBigWin.mInstance.FreeSpinEnd();
        }
        else if (this.mEndFreeSpinPhase == 3 && !this.mDialogOn)
        {
            this.mEndFreeSpinPhase = 0;
            this.mIgnoreSpinButton = false;
            this.EndFreeSpin();
        }
    }

    /// <summary>
    /// Popup-close callback: id 77 closes the jackpot dialog and finishes its animation, while any
    /// other id marks the free-spin popup as closed.
    /// </summary>
    public void PopUpEnd(int aId)
    {
        if (aId == 77)
        {
            this.mJPDialogOn = false;
            this.mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
            this.DoneJackpotWinAnim();
        }
        else
        {
            this.mDialogOn = false;
        }
    }

    private void OnBuyChipsButtonPressed()
    {
    }

    public override void OnWinEvent()
    {
    }
}
