/*
 * Runs one slot machine variant on top of DGame. It registers the game's sounds, and its per-frame
 * Update drives several step counters: free-spin start and end dialogs, the bonus mini game while
 * mState is MiniGameA, a delayed spin loop sound, and a fade of the ambient music toward a target
 * volume. Many steps advance only when outside callers call in. SplineMoverAtEnd, HiddenGameEnd
 * and SplineMoverAtHome bump mMiniGamePhase, and PopUpEnd clears mDialogOn. mTreasureGame points
 * to the live instance from Awake until OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreasureGame : DGame
{
    /// <summary>
    /// Indexes mGoMiniGameManRoot and picks the SplineMover and HOCtrl whose Id matches. It is
    /// static and flips between 0 and 1 at the end of each bonus, so successive bonuses alternate
    /// rooms.
    /// </summary>
    public static int mActiveRoomId = 1;
    public static TreasureGame mTreasureGame;
    /// <summary>
    /// BigWin and PLEffect make DoIsAnimatingPayLine report busy. MiniGameA makes Update run
    /// DoMiniGameA.
    /// </summary>
    private enum State
    {
        NOP,
        PLEffect,
        MiniGameA,
        BigWin
    }
    private State mState;
    private float mAnimCnt = 0.0f;
    private int mPLAnimPhase = 0;
    private int mPLAPayLine = -1;
    private int mPLACount = 0;
    /// <summary>
    /// Handle of the spin loop sound, which ReelStopped uses to stop it when the last reel stops.
    /// </summary>
    int mSpinHandler = -1;
    float mSpinTime = 0f;
    /// <summary>
    /// Set to 1 by ReelStartSound. Update clears it once mSpinTime reaches 0.4 s and starts the
    /// loop.
    /// </summary>
    int mSpinPhase = 0;
    /// <summary>
    /// Count of symbol effects still running. Each PlaySymbolEffect adds one, and
    /// MyEffectDoneCallback takes one away.
    /// </summary>
    int mPLEffectCnt = 0;
    /// <summary>
    /// Set when a free-spin popup opens and cleared by PopUpEnd. Phase 2 of both free-spin
    /// sequences waits for it to become false.
    /// </summary>
    bool mDialogOn = false;
    float mCnt = 0f;
    int mMiniGamePhase = 0;
    float mMiniGameTime = 0f;
    int mWichMiniGame = 0;
    int mPrepareFreeSpinPhase = 0;
    int mEndFreeSpinPhase = 0;
    GameObject mNormalCanvas;
    GameObject mMultiCanvas;
    public GameObject mDoor;
    int mMusicHandler;
    /// <summary>
    /// mMusicVolume follows mMusicTargetVolume at 3 units per second in Update, so music changes
    /// fade instead of jumping.
    /// </summary>
    float mMusicVolume;
    float mMusicTargetVolume;
    /// <summary>
    /// -1 means no bonus loop has been started yet.
    /// </summary>
    int mBonusMusicHandler;
    void OnDestroy()
    {
        mTreasureGame = null;
        GameDestroy();
    }
    void Awake()
    {
        mGameID = "treasure";
        mAtlas = DGame.GetUIAtlas("Atlases/SM_Treasure_Anims");

        base.Awake();

        // The sfx and music manager...
        LoadBaseSfx();
        Sfx.CreateSfxPlayer("sfx/Treasure/");

        // Setup sfx...
        Sfx.AddSfx("SpinStart", "tarcshang eleje", true, false, false);
        Sfx.AddSfx("SpinStop", "tarcsaforgas vege", true, false, false);
        Sfx.AddSfx("Spin", "tarcsahang loop", true, true, false);
        Sfx.AddSfx("Music", "treasureAmbient", true, true, true);
        Sfx.AddSfx("Win2", "win 02", true, false, false);
        Sfx.AddSfx("Win3", "win 03", true, false, false);
        Sfx.AddSfx("Win4", "win 04", true, false, false);
        Sfx.AddSfx("Win5", "win 05", true, false, false);
        Sfx.AddSfx("Watch", "zsebora", true, false, false);
        Sfx.AddSfx("Key", "kulcs", true, false, false);
        Sfx.AddSfx("Bross", "bross", true, false, false);
        Sfx.AddSfx("Shue", "cipo", true, false, false);
        Sfx.AddSfx("Photo", "fenykepezogep", true, false, false);
        Sfx.AddSfx("Bottle", "flaska", true, false, false);
        Sfx.AddSfx("Gramophone", "gramofon 02", true, false, false);
        Sfx.AddSfx("Ring", "gyuru", true, false, false);
        Sfx.AddSfx("GirlShue", "noi cipo", true, false, false);
        Sfx.AddSfx("Nackle", "nyakek", true, false, false);

        Sfx.AddSfx("HiddenFind", "hiddenfind", true, false, false);
        Sfx.AddSfx("HiddenLoop", "treasure1loop1", true, true, false);

        // Resets the sequence counters so a new instance starts with no free-spin dialog or spin
        // sound pending.
        mTreasureGame = this;
        mSpinPhase = 0;
        mPLEffectCnt = 0;
        mDialogOn = false;
        mPrepareFreeSpinPhase = 0;
        mEndFreeSpinPhase = 0;

        // The normal reel canvas and the "DarabosReel" canvas are swapped while the bonus mini
        // game runs.
        mNormalCanvas = MyTools.FindObjectReq(gameObject, "CanvasPrefab");
        mMultiCanvas = MyTools.FindObjectReq(gameObject, "DarabosReel");

        mMusicHandler = 0;
        mMusicVolume = 0f;
        mMusicTargetVolume = 0f;

        mBonusMusicHandler = -1;
    }
    void Start()
    {
        base.Start();
        mState = State.NOP;
        // Starts the ambient music at full volume. The handler is what the fade in Update adjusts.
        mMusicHandler = Sfx.PlaySfx("Music");
        mMusicVolume = mMusicTargetVolume = 1f;
    }
    void OnDisable()
    {
        Sfx.RemoveAllSfxByPath("sfx/Treasure/");
    }
    void Update()
    {
        base.Update();

        // A counter of 0 means its sequence is idle. PrepareFreeSpin and DoneFreeSpin set it to 1
        // to start it.
        if (0 < mPrepareFreeSpinPhase)
            DoPrepareFreeSpinPhase();
        if (0 < mEndFreeSpinPhase)
            DoEndFreeSpinPhase();
        switch (mState)
        {
            case State.MiniGameA: DoMiniGameA(); break;
        }
        // Delays the loop sound. ReelStartSound plays the start sound at once, and the loop begins
        // on the first frame at or after 0.4 s.
        if (0 < mSpinPhase)
        {
            mSpinTime += Time.deltaTime;
            if (0.4f <= mSpinTime)
            {
                mSpinHandler = Sfx.PlaySfx("Spin");
                mSpinPhase = 0;
            }
        }
        // Example: a drop from 1 to 0.4 moves by 3 × deltaTime each frame, which is 0.05 at 60
        // fps. It takes about 0.2 s and is clamped so it never passes the target.
        if (mMusicVolume != mMusicTargetVolume)
        {
            float step = 3f;
            if (mMusicTargetVolume > mMusicVolume)
            {
                mMusicVolume += step * Time.deltaTime;
                if (mMusicVolume >= mMusicTargetVolume)
                    mMusicVolume = mMusicTargetVolume;
            }
            else
            {
                mMusicVolume -= step * Time.deltaTime;
                if (mMusicVolume <= mMusicTargetVolume)
                    mMusicVolume = mMusicTargetVolume;
            }
            Sfx.SetSfxVolume(mMusicHandler, mMusicVolume);
        }
    }
    /// <summary>
    /// Returning to NOP lets DoIsAnimatingPayLine stop reporting busy, and the music target goes
    /// back to full.
    /// </summary>
    public void BigWinEnd()
    {
        mState = State.NOP;
        EndBigWin();
        if (1f != mMusicTargetVolume)
        {
            mMusicTargetVolume = 1f;
        }
    }
    /// <summary>
    /// Dims the music to 0.4 while wins are shown. A big win is started at most once for each time
    /// mNeedBigWin is set. Otherwise it plays the line animation plus symbol effects or a wild
    /// overlay. When aMore is false, it picks a win sound from the first symbol on the line and the
    /// match count.
    /// </summary>
    public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
    {
        if (mMusicTargetVolume != 0.4f)
        {
            mMusicTargetVolume = 0.4f;
        }
        if (IsBigWin() && mNeedBigWin)
        {
            Debug.Log("------     Big    Win     -----------");
            mNeedBigWin = false;
            mState = State.BigWin;
            mPayLineMan.HideAll();
            StartBigWin();
            TreasureBigWin.mInstance.BigWinStart(gameObject, (int)mAllWin);
            Sfx.PlaySfx("Win5");
        }
        else
        {
            if (IsSymbolEffect(aWin.mSymbol))
            {
                PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                mState = State.PLEffect;
                mPLEffectCnt = 0;
                // Start the effect of the special winning symbol...
                for (int i = 0; i < aWin.mCount; i++)
                {
                    int s = GetWinSymbol(aWin.mPayline, i);
                    if (s == aWin.mSymbol)
                    {
                        mPLEffectCnt++;
                        PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, i, MyEffectDoneCallback, i * 0.1f);
                    }
                    else if (s == LocalServer.GetWildIndex())
                    {
                        mPLEffectCnt++;
                        PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, i, MyEffectDoneCallback, i * 0.1f);
                    }
                }
            }
            else
            {
                PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                int wildcount;
                if (0 < aWin.mWin)
                {
                    wildcount = GetWildCountInPayline(aPayLine, aCount);
                }
                else
                {
                    wildcount = 0;
                }
                // The overlay is built only when the line mixes wilds with a regular symbol. An
                // all-wild line, or one with no wilds, is left alone.
                if (0 < wildcount && wildcount < aCount)
                {
                    int nwild = GetNoWildInPayline(aPayLine, aCount);
                    CompoundIt(aPayLine, aCount, 8, "symbol_wild", LocalServer.mSymbols[nwild].mId, "symbol_wild_mask");
                }
            }
            if (false == aMore)
            {
                // Example: symbol 5 with 4 matches fits no special case and falls to "Win4".
                // Symbol 0 with 5 matches also falls through, to "Win5".
                int symbol = GetWinSymbol(aPayLine, 0);
                if (0 == symbol && aCount <= 4)
                {
                    Sfx.PlaySfx("Shue");
                }
                else if (1 == symbol && aCount <= 3)
                {
                    Sfx.PlaySfx("Bross");
                }
                else if (2 == symbol && aCount <= 4)
                {
                    Sfx.PlaySfx("Photo");
                }
                else if (3 == symbol && aCount <= 3)
                {
                    Sfx.PlaySfx("Bottle");
                }
                else if (4 == symbol && aCount == 4)
                {
                    Sfx.PlaySfx("Ring");
                }
                else if (5 == symbol && (3 == aCount || 5 == aCount))
                {
                    Sfx.PlaySfx("Gramophone");
                }
                else if (6 == symbol && aCount <= 4)
                {
                    Sfx.PlaySfx("GirlShue");
                }
                else if (7 == symbol && 3 <= aCount)
                {
                    Sfx.PlaySfx("Nackle");
                }
                else
                {
                    Sfx.PlaySfx(string.Format("Win{0}", aCount));
                }
            }
        }
    }
    /// <summary>
    /// Symbol 9 plays "Watch" and symbol 10 plays "Key". Other symbols play no scatter sound.
    /// </summary>
    public override void PlayScatterSfx(int aSymbol)
    {
        if (9 == aSymbol)
        {
            Sfx.PlaySfx("Watch");
        }
        else if (10 == aSymbol)
        {
            Sfx.PlaySfx("Key");
        }
    }
    public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
    {
        mPLEffectCnt--;
    }
    /// <summary>
    /// BigWin reports busy until BigWinEnd runs. PLEffect reports busy until every effect callback
    /// has arrived, then switches to NOP. NOP and MiniGameA ask the tile animation, and once it has
    /// finished they also remove the wild overlays.
    /// </summary>
    public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
    {
        switch (mState)
        {
            case State.BigWin:
                {
                    return true;
                }
            case State.PLEffect:
                {
                    if (0 >= mPLEffectCnt)
                    {
                        mState = State.NOP;
                        return false;
                    }
                    return true;
                }
            default:
                {
                    bool Ret = IsPlayingTileAnim(aPayLine, aCount);
                    if (false == Ret)
                        RemoveAllCompound();
                    return Ret;
                }
        }
    }
    public override void ReelStartSound()
    {
        Sfx.PlaySfx("SpinStart");

        mSpinTime = 0f;
        mSpinPhase = 1;
        if (1f != mMusicTargetVolume)
        {
            mMusicTargetVolume = 1f;
        }
    }
    /// <summary>
    /// The spin loop stops only at the last reel. Every reel plays its own stop sound.
    /// </summary>
    public override void ReelStopped(int aReelIndex)
    {
        base.ReelStopped(aReelIndex);
        CheckScatterStopped(aReelIndex, 9);
        CheckScatterStopped(aReelIndex, 10);
        CheckScatterStopped(aReelIndex, 11);
        if (aReelIndex == mReels.Count - 1)
        {
            Sfx.StopSfx(mSpinHandler);
        }
        Sfx.PlaySfx("SpinStop");
    }
    /// <summary>
    /// The local dialog sequence is armed before the base preparation runs.
    /// </summary>
    public override void PrepareFreeSpin()
    {
        mPrepareFreeSpinPhase = 1;
        base.PrepareFreeSpin();
    }
    public override void DoneFreeSpin()
    {
        base.DoneFreeSpin();
        // The spin button stays ignored until the end-of-free-spin dialog is closed in
        // DoEndFreeSpinPhase.
        mIgnoreSpinButton = true;
        mEndFreeSpinPhase = 1;
    }
    /// <summary>
    /// Switching to MiniGameA with phase 0 makes the next Update begin the bonus sequence in
    /// DoMiniGameA. The current room's manager is pre-initialised here.
    /// </summary>
    public override void StartBonus()
    {
        base.StartBonus();
        mState = State.MiniGameA;
        mMiniGamePhase = 0;
        DoorOpen tDoor = mDoor.GetComponent<DoorOpen>();
        if (null != tDoor)
        {
            tDoor.SetRoom(true);
        }
        mBottomGUI.SetHudState(global::BottomGui.SpinState.MiniGame);
        mPayLineMan.Hide();

        mGoMiniGameManRoot[TreasureGame.mActiveRoomId].GetComponent<TreasureBonusGameMan>().MiniGamePreInit(gameObject);
    }
    public void CanvasOpen()
    {
        mNormalCanvas.GetComponent<Renderer>().enabled = false;
        mMultiCanvas.SetActive(true);
        mMultiCanvas.GetComponent<Animation>().Play("open");
    }
    /// <summary>
    /// This is a coroutine. It restores the normal canvas after 1.5 s, the same wait that phase 8
    /// of DoMiniGameA uses.
    /// </summary>
    public IEnumerator CanvasClose()
    {
        mMultiCanvas.GetComponent<Animation>().Play("close");
        yield return new WaitForSeconds(1.5f);
        mNormalCanvas.GetComponent<Renderer>().enabled = true;
        mMultiCanvas.SetActive(false);
    }
    /// <summary>
    /// Returns the main-camera SplineMover whose Id equals mActiveRoomId, or null when none
    /// matches.
    /// </summary>
    SplineMover GetSplineMover()
    {
        SplineMover[] bComp = GetMyMainCamera().GetComponents<SplineMover>();
        for (int i = 0; i < bComp.Length; i++)
        {
            if (bComp[i].Id == mActiveRoomId)
                return bComp[i];
        }
        return null;
    }
    public HOCtrl GetHOCtrl()
    {
        HOCtrl[] bComp = GetMyMainCamera().GetComponents<HOCtrl>();
        for (int i = 0; i < bComp.Length; i++)
        {
            if (bComp[i].Id == mActiveRoomId)
                return bComp[i];
        }
        return null;
    }
    public GameObject[] mGoMiniGameManRoot;
    /// <summary>
    /// Odd-numbered gaps are wait states with no case. Phase 2 waits for SplineMoverAtEnd, 4 for
    /// HiddenGameEnd and 6 for SplineMoverAtHome; each callback adds one to move to the next case.
    /// Phase 10 is reached at the end, when mState is NOP and this method is no longer called.
    /// </summary>
    void DoMiniGameA()
    {
        switch (mMiniGamePhase)
        {
            // The camera's current position becomes the spline's start, so GoHome can later return
            // to it.
            case 0:
                CanvasOpen();
                mMiniGamePhase++;
                mMiniGameTime = 0f;
                SplineMover bSMover = GetSplineMover();
                bSMover.SetBegining(GetMyMainCamera().gameObject.transform.position);
                break;
            // After 0.4 s it widens the FOV, opens the door and starts moving the camera to the
            // spline end.
            case 1:
                mMiniGameTime += Time.deltaTime;
                if (mMiniGameTime > 0.4f)
                {
                    HOCtrl bHOCtrl = GetHOCtrl();
                    if (null != bHOCtrl)
                        bHOCtrl.SetFOV(true);
                    DoorOpen tDoor = mDoor.GetComponent<DoorOpen>();
                    if (null != tDoor)
                    {
                        tDoor.Open();
                    }
                    bSMover = GetSplineMover();
                    bSMover.GoEnd(gameObject, 0.4f);
                    mMiniGamePhase++;
                }
                break;
            // Initialises the room's hidden-object game, then waits in phase 4 for HiddenGameEnd.
            case 3:
                mGoMiniGameManRoot[TreasureGame.mActiveRoomId].GetComponent<TreasureBonusGameMan>().MiniGameInit(gameObject);
                mMiniGamePhase++;
                HOCtrl aHOCtrl = GetHOCtrl();
                if (null != aHOCtrl)
                    aHOCtrl.SetActive(true);
                break;
            case 5:
                bSMover = GetSplineMover();
                bSMover.GoHome(gameObject, 0.4f);
                HOCtrl nHOCtrl = GetHOCtrl();
                if (null != nHOCtrl)
                {
                    nHOCtrl.SetActive(false);
                    nHOCtrl.SetFOV(false);
                }
                mMiniGamePhase++;
                break;
            // The close animation starts here. Phase 8 waits more than 1.5 s before phase 9 tears
            // down.
            case 7:
                DoorOpen bDoor = mDoor.GetComponent<DoorOpen>();
                if (null != bDoor)
                {
                    bDoor.Close();
                }
                mMultiCanvas.GetComponent<Animation>().Play("close");
                mMiniGamePhase++;
                mMiniGameTime = 0f;
                break;
            case 8:
                mMiniGameTime += Time.deltaTime;
                if (1.5f < mMiniGameTime)
                {
                    mMiniGamePhase++;
                }
                break;
            // Example: room 0 becomes 1 and room 1 becomes 0. Any other value becomes 0.
            case 9:
                {
                    EndBonus();
                    mNormalCanvas.GetComponent<Renderer>().enabled = true;
                    mMultiCanvas.SetActive(false);
                    mState = State.NOP;
                    mMiniGamePhase++;
                    if (0 == mActiveRoomId)
                    {
                        mActiveRoomId = 1;
                    }
                    else
                    {
                        mActiveRoomId = 0;
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Moves phase 4 to 5, fades the ambient music back in and stops the bonus loop started in
    /// SplineMoverAtEnd.
    /// </summary>
    public void HiddenGameEnd()
    {
        mMiniGamePhase++;
        mMusicTargetVolume = 1f;        // switch on the music...
        Sfx.StopSfx(mBonusMusicHandler);
    }
    /// <summary>
    /// Moves phase 2 to 3, fades the ambient music out and starts the bonus loop whose handler
    /// HiddenGameEnd later stops.
    /// </summary>
    public void SplineMoverAtEnd()
    {
        mMiniGamePhase++;
        mMusicTargetVolume = 0f;
        mBonusMusicHandler = Sfx.PlaySfx("HiddenLoop");
    }
    public void SplineMoverAtHome()
    {
        mMiniGamePhase++;
    }
    /// <summary>
    /// Phase 1 opens the popup with the number of free spins won. Phase 2 waits for PopUpEnd, then
    /// re-enables the spin button and starts the free-spin button blinking.
    /// </summary>
    void DoPrepareFreeSpinPhase()
    {
        if (mPrepareFreeSpinPhase == 1)
        {
            mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.TreasureFreeSpinStart, string.Empty + GetFreeSpinWon(), gameObject, 10);
            mPrepareFreeSpinPhase++;
        }
        else if (mPrepareFreeSpinPhase == 2 && false == mDialogOn)
        {
            mIgnoreSpinButton = false;
            mPrepareFreeSpinPhase = 0;
            BottomGui.FreeSpinButtonBlinkStart();
        }
    }
    /// <summary>
    /// Phase 1 shows the total won. Phase 2, after the popup is closed, adds the winnings and ends
    /// free spins.
    /// </summary>
    void DoEndFreeSpinPhase()
    {
        if (mEndFreeSpinPhase == 1)
        {
            mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.TreasureFreeSpinEnd, string.Empty + mFreeSpinWon, gameObject, 1);
            mEndFreeSpinPhase++;
        }
        else if (mEndFreeSpinPhase == 2 && false == mDialogOn)
        {
            mEndFreeSpinPhase = 0;
            mIgnoreSpinButton = false;
            AddFreeSpinWon();
            EndFreeSpin();
        }
    }
    public void PopUpEnd(int aId)
    {
        // An id of 77 takes the jackpot path and returns early, so mDialogOn is not touched by it.
        if (77 == aId)
        {
            mJPDialogOn = false;
            mBottomGUI.SetHudState(global::BottomGui.SpinState.Normal);
            DoneJackpotWinAnim();
            return;
        }
        mDialogOn = false;
    }
    void OnBuyChipsButtonPressed()
    {
    }
}
