/*
 * Runs a second slot game's scene on top of DGame. Sounds are registered in Awake, pay-line wins
 * are animated using a State value and an effect counter, and Update polls phase counters for
 * free-spin start, free-spin end and the bonus mini game. Entering free spins slides the camera
 * and a game-space object sideways with iTween, hides a character and a set of scene objects, and
 * fades in randomized sheep sounds. Leaving free spins reverses each step, returning to the
 * positions recorded in Start. The bonus flies the camera along a SplineMover and replaces the
 * main music with bonus music.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IrishGame : DGame
{
    private enum State
    {
        NOP = 0,
        PLEffect,
        MiniGameA,
        BigWin
    }

    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static IrishGame mInstance = null;

    /// <summary>
    /// Character that plays a happy animation on ordinary wins; it is hidden during free spins and
    /// shown again when they end.
    /// </summary>
    public GameObject mKobold;

    public GameObject mRonkFx;

    /// <summary>
    /// Objects shown when a bonus starts or free spins end, and hidden once the free-spin camera
    /// move has finished.
    /// </summary>
    public GameObject[] mFreeSpinGoOut;

    /// <summary>
    /// Parent of the sheep scene; shown during free spins and hidden after the sheep sound fades
    /// out.
    /// </summary>
    public GameObject SheepRoot;

    public GameObject MiniGameLabelRoot;

    /// <summary>
    /// Chooses how DoIsAnimatingPayLine answers and whether Update runs the mini-game step.
    /// </summary>
    private IrishGame.State mState;

    private float mAnimCnt;

    private int mPLAnimPhase;

    private int mPLAPayLine;

    private int mPLACount;

    public int mMusicSfxHandler = -1;

    /// <summary>
    /// Handle of the bonus music, started when the camera reaches the bonus and stopped when it
    /// leaves.
    /// </summary>
    public int mBonusMusicSfxHandler = -1;

    private int mSpinHandler;

    private float mSpinTime;

    private int mSpinPhase;

    /// <summary>
    /// Number of symbol effects still playing on the current line; MyEffectDoneCallback counts it
    /// down.
    /// </summary>
    private int mPLEffectCnt;

    private bool mDialogOn;

    private float mCnt;

    /// <summary>
    /// Bonus step: 1 after StartBonus, 3 on arrival, 4 to return, 5 while returning, 6 when home,
    /// and 7 once the bonus has been closed.
    /// </summary>
    private int mMiniGamePhase;

    private float mMiniGameTime;

    private int mPrepareFreeSpinPhase;

    private int mEndFreeSpinPhase;

    /// <summary>
    /// Camera and game-space local positions from Start; free spins move away from them, and
    /// DoEndFreeSpinPhase tweens back to them.
    /// </summary>
    private Vector3 mCameraStartPos;

    public GameObject mGameSpace;

    private Vector3 mGameSpaceStartPos;

    /// <summary>
    /// Loudness scale from 0 to 1 for the sheep sounds; Update plays them only while it is above 0,
    /// and the fade coroutines change it in steps.
    /// </summary>
    private float mSheepMasterVolume;

    /// <summary>
    /// Seconds left before the next sheep sound.
    /// </summary>
    private float mSheepDelay;

    private void OnDestroy()
    {
        IrishGame.mInstance = null;
        this.GameDestroy();
    }

    private void Awake()
    {
        IrishGame.mInstance = this;
        DGame.mGameID = "irish";
        this.mAtlas = DGame.GetUIAtlas("Atlases/SM_Irish_Anims");
        base.Awake();
        DGame.LoadBaseSfx();
        Sfx.CreateSfxPlayer("sfx/irish/");
        Sfx.AddSfx("SpinStart", "irish-spin-start", true, false, false);
        Sfx.AddSfx("SpinStop", "irish-spin-end", true, false, false);
        Sfx.AddSfx("Spin", "irish-spin-loop", true, true, false);
        Sfx.AddSfx("Music", "IrishMusic", true, true, true);
        Sfx.AddSfx("Sheep_1", "sheep_1", false, false, false);
        Sfx.AddSfx("Sheep_2", "sheep_2", false, false, false);
        Sfx.AddSfx("Sheep_3", "sheep_3", false, false, false);
        Sfx.AddSfx("Sheep_4", "sheep_4", false, false, false);
        Sfx.AddSfx("Win2", "win 2", true, false, false);
        Sfx.AddSfx("Win3", "win 3", true, false, false);
        Sfx.AddSfx("Win4", "win 4", true, false, false);
        Sfx.AddSfx("Win5", "win 5", true, false, false);
        Sfx.AddSfx("BonusGame", "bonus game", true, false, false);
        Sfx.AddSfx("Harfa", "harfa", true, false, false);
        Sfx.AddSfx("TreasureBox", "kincsesladanyilik", true, false, false);
        Sfx.AddSfx("Lohere", "lohere", true, false, false);
        Sfx.AddSfx("Beer", "soeoskorso", true, false, false);
        Sfx.AddSfx("Rainbow", "szivarvany", true, false, false);
        Sfx.AddSfx("BonusMusic", "minigame music loop", true, true, true);
        Sfx.AddSfx("Squeak", "squeak_old", true, false, false);
        Sfx.AddSfx("Whoosh", "boxwhoosh", true, false, false);
        Sfx.AddSfx("IrishStep", "IrishStep", true, true, false);
        this.mSpinPhase = 0;
        this.mPLEffectCnt = 0;
        this.mDialogOn = false;
        this.mPrepareFreeSpinPhase = 0;
        this.mEndFreeSpinPhase = 0;
        // The sheep volume starts at 0, so DoSheepSfx does not run until free spins fade it in.
        this.mSheepMasterVolume = 0f;
        this.mSheepDelay = 0f;
    }

    private void Start()
    {
        base.Start();
        this.mState = IrishGame.State.NOP;
        // Recorded before anything moves the camera, so every return lands on this position.
        this.mCameraStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
        if (this.mGameSpace == null)
        {
            // Falls back to the object named GameSpace when the field is not set.
            this.mGameSpace = GameObject.Find("GameSpace");
        }
        this.mGameSpaceStartPos = this.mGameSpace.transform.localPosition;
        this.mRonkFx.SetActive(false);
        this.mMusicSfxHandler = Sfx.PlaySfx("Music");
        // The sheep scene and mRonkFx start hidden.
        this.SheepRoot.SetActive(false);
    }

    private void OnDisable()
    {
        Sfx.RemoveAllSfxByPath("sfx/irish/");
    }

    /// <summary>
    /// Runs the same per-frame free-spin, bonus and spin-loop steps as the pay-line game, plus
    /// random sheep sounds whenever the sheep volume is above 0.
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
        if (this.mState == IrishGame.State.MiniGameA)
        {
            this.DoMiniGameA();
        }
        if (this.mSpinPhase > 0)
        {
            this.mSpinTime += Time.deltaTime;
            // Starts the spin loop 0.42 s after ReelStartSound; for example, 0.40 plus a 0.03 s
            // frame gives 0.43, which crosses the threshold.
            if (this.mSpinTime >= 0.42f)
            {
                this.mSpinHandler = Sfx.PlaySfx("Spin");
                this.mSpinPhase = 0;
            }
        }
        if (this.mSheepMasterVolume > 0f)
        {
            this.DoSheepSfx();
        }
    }

    public void BigWinEnd()
    {
        this.mState = IrishGame.State.NOP;
        this.EndBigWin();
    }

    /// <summary>
    /// Symbol 8 plays the Rainbow sound when played on a tile; other symbols are silent.
    /// </summary>
    public override void SymbolPlayOnTile(int aSymbolIndex)
    {
        if (aSymbolIndex == 8)
        {
            Sfx.PlaySfx("Rainbow");
        }
    }

    /// <summary>
    /// Symbol 9 and symbols 10 and 11 have scatter sounds; any other index plays nothing.
    /// </summary>
    public override void PlayScatterSfx(int aSymbol)
    {
        if (aSymbol == 9)
        {
            Sfx.PlaySfx("Lohere");
        }
        else if (aSymbol == 10 || aSymbol == 11)
        {
            Sfx.PlaySfx("BonusGame");
        }
    }

    /// <summary>
    /// Same line flow as the pay-line game: the first pending big win replaces the line
    /// presentation, symbols with an effect get staggered per-tile effects, and other wins get the
    /// tile animation plus a wild overlay. Here a big win also plays Win5 immediately.
    /// </summary>
    public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
    {
        if (this.IsBigWin() && this.mNeedBigWin)
        {
            Debug.Log("------     Big    Win     -----------");
            this.mNeedBigWin = false;
            this.mState = IrishGame.State.BigWin;
            this.mPayLineMan.HideAll();
            this.StartBigWin();
            IrishBigWin.mInstance.BigWinStart(base.gameObject, (int)this.mAllWin);
            Sfx.PlaySfx("Win5");
        }
        else
        {
            if (this.IsSymbolEffect(aWin.mSymbol))
            {
                this.PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
                this.mState = IrishGame.State.PLEffect;
                // The counter restarts for each line; each effect started adds one, including
                // effects for the wilds on the line.
                this.mPLEffectCnt = 0;
                for (int i = 0; i < aWin.mCount; i++)
                {
                    int winSymbol = this.GetWinSymbol(aWin.mPayline, i);
                    if (winSymbol == aWin.mSymbol)
                    {
                        this.mPLEffectCnt++;
                        // Start delays are staggered by 0.1 s per position, so index 2 starts 0.2
                        // s after index 0.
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
                if (aWin.mWin > 0f)
                {
                    wildCountInPayline = this.GetWildCountInPayline(aPayLine, aCount, 8, true);
                }
                else
                {
                    wildCountInPayline = 0;
                }
                int num = wildCountInPayline;
                // The overlay is used only when wilds and other symbols are mixed; with aCount 3,
                // two wilds give 2, which is compounded, while three wilds are not.
                if (num > 0 && num < aCount)
                {
                    int noWildInPayline = this.GetNoWildInPayline(aPayLine, aCount, 8, true);
                    this.CompoundIt(aPayLine, aCount, 8, "symbol_wild", LocalServer.mSymbols[noWildInPayline].mId, "symbol_wildfade_0", true);
                }
            }
            if (!aMore)
            {
                // Symbols 7 and 6 at position 0 get their own sound only on lines of up to 4
                // symbols; a 5-symbol line of symbol 7 plays "Win5" instead.
                int winSymbol2 = this.GetWinSymbol(aPayLine, 0);
                if (aCount <= 4 && winSymbol2 == 7)
                {
                    Sfx.PlaySfx("Beer");
                }
                else if (aCount <= 4 && winSymbol2 == 6)
                {
                    Sfx.PlaySfx("Harfa");
                }
                else
                {
                    Sfx.PlaySfx("Win" + aCount);
                }
            }
        }
    }

    public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
    {
        this.mPLEffectCnt--;
    }

    /// <summary>
    /// Big win stays true until BigWinEnd. An effect batch ends when the counter reaches 0 or
    /// below, which resets State. Otherwise the result follows the tile animation, and wild
    /// overlays are removed when it stops.
    /// </summary>
    public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
    {
        if (this.mState == IrishGame.State.BigWin)
        {
            return true;
        }
        if (this.mState == IrishGame.State.PLEffect)
        {
            if (this.mPLEffectCnt <= 0)
            {
                this.mState = IrishGame.State.NOP;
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

    public override void ReelStartSound()
    {
        Sfx.PlaySfx("SpinStart");
        this.mSpinTime = 0f;
        this.mSpinPhase = 1;
    }

    /// <summary>
    /// Checks scatter symbols 9 to 11, stops the spin loop on the last reel (index mReels.Count -
    /// 1) and always plays the stop sound.
    /// </summary>
    public override void ReelStopped(int aReelIndex)
    {
        base.ReelStopped(aReelIndex);
        this.CheckScatterStopped(aReelIndex, 9);
        this.CheckScatterStopped(aReelIndex, 10);
        this.CheckScatterStopped(aReelIndex, 11);
        if (aReelIndex == this.mReels.Count - 1)
        {
            Sfx.StopSfx(this.mSpinHandler);
        }
        Sfx.PlaySfx("SpinStop");
    }

    public override void PrepareFreeSpin()
    {
        // Arms the intro phase only; its Update step shows the popup and moves the scene.
        this.mPrepareFreeSpinPhase = 1;
        base.PrepareFreeSpin();
    }

    public override void DoneFreeSpin()
    {
        base.DoneFreeSpin();
        // The spin button stays blocked until the outro's last step clears mIgnoreSpinButton.
        this.mIgnoreSpinButton = true;
        this.mEndFreeSpinPhase = 1;
    }

    /// <summary>
    /// Starts the bonus at phase 1. It sends the camera's SplineMover from the current camera
    /// position to its end over 1 second, hides the pay lines, and shows the mFreeSpinGoOut
    /// objects.
    /// </summary>
    public override void StartBonus()
    {
        base.StartBonus();
        this.mState = IrishGame.State.MiniGameA;
        this.mMiniGamePhase = 1;
        this.mMiniGameTime = 0f;
        // Uses the first SplineMover found on the camera, with no Id match.
        SplineMover component = DGame.GetMyMainCamera().GetComponent<SplineMover>();
        component.SetBegining(DGame.GetMyMainCamera().gameObject.transform.position);
        component.TeleportBegin();
        component.GoEnd(base.gameObject, 1f);
        this.mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
        this.mPayLineMan.Hide();
        IrishBonusGameMan.mInstance.MiniGamePreInit();
        for (int i = 0; i < this.mFreeSpinGoOut.Length; i++)
        {
            this.mFreeSpinGoOut[i].SetActive(true);
        }
    }

    /// <summary>
    /// On arrival at the bonus, sets phase 3, initializes the mini game, mutes the main music and
    /// starts the bonus music.
    /// </summary>
    public void SplineMoverAtEnd()
    {
        this.mMiniGamePhase = 3;
        IrishBonusGameMan.mInstance.MiniGameInit();
        Sfx.SetSfxVolume(this.mMusicSfxHandler, 0f, true);
        this.mBonusMusicSfxHandler = Sfx.PlaySfx("BonusMusic");
    }

    /// <summary>
    /// Stops the bonus music, restores the main music and sets phase 4 so that the next Update
    /// sends the camera home.
    /// </summary>
    public void MiniGameEndAndCameraStartBack()
    {
        Sfx.StopSfx(this.mBonusMusicSfxHandler);
        Sfx.SetSfxVolume(this.mMusicSfxHandler, 1f, true);
        this.mMiniGamePhase = 4;
    }

    public void SplineMoverAtHome()
    {
        this.mMiniGamePhase = 6;
    }

    /// <summary>
    /// Phase 4 starts the return and moves to 5. Phase 6, set by SplineMoverAtHome, ends the mini
    /// game and the bonus and moves to 7, so it runs once.
    /// </summary>
    private void DoMiniGameA()
    {
        int num = this.mMiniGamePhase;
        if (num != 4)
        {
            if (num == 6)
            {
                IrishBonusGameMan.mInstance.MiniGameEnd();
                this.EndBonus();
                this.mState = IrishGame.State.NOP;
                this.mMiniGamePhase++;
            }
        }
        else
        {
            SplineMover component = DGame.GetMyMainCamera().GetComponent<SplineMover>();
            component.GoHome(base.gameObject, 1f);
            this.mMiniGamePhase++;
        }
    }

    /// <summary>
    /// Raises the sheep volume by aStep every 0.1 s and stops at 1. Starting from 0 with a step of
    /// 0.06, the 17th step gives 1.02, which is clamped to 1, about 1.7 s in all.
    /// </summary>
    private IEnumerator StartSheepSfx(float aStep)
    {
        while (true)
        {
            if (this.mSheepMasterVolume >= 1f)
            {
                break;
            }
            this.mSheepMasterVolume += aStep;
            if (this.mSheepMasterVolume > 1f)
            {
                this.mSheepMasterVolume = 1f;
            }
            yield return new WaitForSeconds(0.1f);
        }
        yield break;
    }

    /// <summary>
    /// Lowers the sheep volume the same way, then hides the sheep scene once it reaches 0; at 0,
    /// Update also stops calling DoSheepSfx.
    /// </summary>
    private IEnumerator StopSheepSfx(float aStep)
    {
        while (true)
        {
            if (this.mSheepMasterVolume <= 0f)
            {
                break;
            }
            this.mSheepMasterVolume -= aStep;
            if (this.mSheepMasterVolume < 0f)
            {
                this.mSheepMasterVolume = 0f;
            }
            yield return new WaitForSeconds(0.1f);
        }
        this.SheepRoot.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Phase 1 opens the free-spin start popup and moves to 2. Phase 2 moves the camera 233 units
    /// and the game space 234 units toward negative x and fades the sheep in. Once the popup is
    /// closed, it also re-enables spinning, starts the free-spin button blink and moves to 3. Phase
    /// 3 waits out the moves, then hides the character and the go-out objects.
    /// </summary>
    private void DoPrepareFreeSpinPhase()
    {
        if (this.mPrepareFreeSpinPhase == 1)
        {
            this.mCnt = 0f;
            this.mPrepareFreeSpinPhase = 2;
            this.mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.IrishFreeSpinStart, string.Empty + this.GetFreeSpinWon(), base.gameObject, 10);
        }
        else if (this.mPrepareFreeSpinPhase == 2)
        {
            if (!this.mDialogOn)
            {
                this.mCnt = 0f;
                this.mPrepareFreeSpinPhase = 3;
                this.mIgnoreSpinButton = false;
                BottomGui.FreeSpinButtonBlinkStart();
            }
            Vector3 cameraStartPos = this.mCameraStartPos;
            // The camera move ends 0.5 + 2.5 = 3.0 s after it is issued, and the game-space move
            // ends 0.6 + 2.4 = 3.0 s after.
            cameraStartPos.x -= 233f;
            iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(new object[]
            {
                "x",
                cameraStartPos.x,
                "y",
                cameraStartPos.y,
                "z",
                cameraStartPos.z,
                "time",
                2.5f,
                "easetype",
                iTween.EaseType.easeInOutSine,
                "islocal",
                true,
                "delay",
                0.5f
            }));
            Vector3 gameSpaceStartPos = this.mGameSpaceStartPos;
            gameSpaceStartPos.x -= 234f;
            iTween.MoveTo(this.mGameSpace, iTween.Hash(new object[]
            {
                "x",
                gameSpaceStartPos.x,
                "y",
                gameSpaceStartPos.y,
                "z",
                gameSpaceStartPos.z,
                "time",
                2.4f,
                "easetype",
                iTween.EaseType.easeInOutSine,
                "islocal",
                true,
                "delay",
                0.6f
            }));
            base.StartCoroutine(this.StartSheepSfx(0.06f));
            this.SheepRoot.SetActive(true);
        }
        else if (this.mPrepareFreeSpinPhase == 3)
        {
            this.mCnt += Time.deltaTime;
            // 3.1 s is just past the 3.0 s both moves take, so the objects are hidden after the
            // slide finishes.
            if (this.mCnt > 3.1f)
            {
                this.mKobold.GetComponent<BgHumanIrishAnimation>().StopSpec();
                this.mKobold.SetActive(false);
                for (int i = 0; i < this.mFreeSpinGoOut.Length; i++)
                {
                    this.mFreeSpinGoOut[i].SetActive(false);
                }
                BottomGui.mInstance.SetSpinCanvasPosition(false);
                this.mPrepareFreeSpinPhase = 0;
            }
        }
    }

    /// <summary>
    /// Phase 1 shows the end popup. Phase 2 runs on the next frame: it tweens the camera and game
    /// space back to their Start positions, fades the sheep out, and shows the character and go-out
    /// objects again. Phase 3 waits until both the return and the popup are done.
    /// </summary>
    private void DoEndFreeSpinPhase()
    {
        if (this.mEndFreeSpinPhase == 1)
        {
            this.mCnt = 0f;
            this.mEndFreeSpinPhase = 2;
            this.mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.IrishFreeSpinEnd, string.Empty + this.mFreeSpinWon, base.gameObject, 1);
        }
        else if (this.mEndFreeSpinPhase == 2)
        {
            this.mCnt = 0f;
            this.mEndFreeSpinPhase = 3;
            iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(new object[]
            {
                "x",
                this.mCameraStartPos.x,
                "y",
                this.mCameraStartPos.y,
                "z",
                this.mCameraStartPos.z,
                "time",
                1.5f,
                "easetype",
                iTween.EaseType.easeInOutSine,
                "islocal",
                true,
                "delay",
                0.5f
            }));
            iTween.MoveTo(this.mGameSpace, iTween.Hash(new object[]
            {
                "x",
                this.mGameSpaceStartPos.x,
                "y",
                this.mGameSpaceStartPos.y,
                "z",
                this.mGameSpaceStartPos.z,
                "time",
                1.5f,
                "easetype",
                iTween.EaseType.easeInOutSine,
                "islocal",
                true,
                "delay",
                0.5f
            }));
            base.StartCoroutine(this.StopSheepSfx(0.06f));
            this.mKobold.SetActive(true);
            this.mKobold.GetComponent<BgHumanIrishAnimation>().SetAnimIdle();
            for (int i = 0; i < this.mFreeSpinGoOut.Length; i++)
            {
                this.mFreeSpinGoOut[i].SetActive(true);
            }
        }
        else if (this.mEndFreeSpinPhase == 3)
        {
            this.mCnt += Time.deltaTime;
            // The return moves take a 0.5 s delay plus 1.5 s, so 2.1 s covers them; the popup must
            // also be closed.
            if (this.mCnt > 2.1f && !this.mDialogOn)
            {
                this.mEndFreeSpinPhase = 3;
                this.mIgnoreSpinButton = false;
                this.AddFreeSpinWon();
                this.mEndFreeSpinPhase = 0;
                BottomGui.mInstance.SetSpinCanvasPosition(false);
                this.EndFreeSpin();
            }
        }
    }

    /// <summary>
    /// Counts the random gap down. When it runs out, picks a new gap of 0.2 to 2 s and plays one of
    /// Sheep_1 to Sheep_4 at a random volume and pitch.
    /// </summary>
    private void DoSheepSfx()
    {
        if (this.mSheepDelay > 0f)
        {
            this.mSheepDelay -= Time.deltaTime;
        }
        else
        {
            this.mSheepDelay = UnityEngine.Random.Range(0.2f, 2f);
            // Adding 0.5 to a value between 0.5 and 4 and truncating gives 1 to 4; for example,
            // 2.3 becomes 2.8, which gives Sheep_2.
            string aPath = "Sheep_" + (int)(UnityEngine.Random.Range(0.5f, 4f) + 0.5f);
            int num = Sfx.PlaySfx(aPath);
            // Scaled by the fade level, so at a sheep volume of 0.5 a roll of 0.8 gives a volume
            // of 0.4.
            float aVolume = this.mSheepMasterVolume * UnityEngine.Random.Range(0.7f, 1f);
            Sfx.SetSfxVolume(num, aVolume, false);
            Sfx.SetSfxPitch(num, UnityEngine.Random.Range(0.85f, 1.15f));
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

    /// <summary>
    /// Ordinary wins make the character play its happy animation; big wins skip it.
    /// </summary>
    public override void OnWinEvent()
    {
        if (!this.IsBigWin())
        {
            this.mKobold.GetComponent<BgHumanIrishAnimation>().SetAnimHappy(true, 0f, -1, 1.4f, false);
        }
    }
}
