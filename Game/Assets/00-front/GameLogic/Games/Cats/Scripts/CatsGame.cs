/*
 * Runs the cat-themed slot on top of DGame. Awake registers the game's sounds and camera zoom.
 * Each frame, Update advances the free-spin start and end popup steps and the delayed reel loop
 * sound. DoAnimatePayLine chooses between a big win, per-symbol effects and plain payline
 * animation, and DoIsAnimatingPayLine reports whether that display is still running. mDialogOn
 * links the popup steps to PopUpEnd, which clears it when a dialog closes.
 */
using UnityEngine;

public class CatsGame : DGame
{
   public static CatsGame mCatsGame = null;

   /// <summary>
   /// Clears the static instance so mCatsGame no longer points at a destroyed game, then hands
   /// teardown to GameDestroy.
   /// </summary>
   void OnDestroy()
   {
      mCatsGame = null;
      GameDestroy();
   }

   enum State
   {
      NOP,
      PLEffect,
      MiniGameA,
      BigWin,
   };

   /// <summary>
   /// Which win display is running: BigWin and PLEffect make DoIsAnimatingPayLine answer busy,
   /// while NOP lets it fall through to the tile animation check.
   /// </summary>
   State mState;
   float mAnimCnt;
   int mPLAnimPhase;
   int mPLAPayLine;
   int mPLACount;
   /// <summary>
   /// Handle of the looping reel sound, kept so ReelStopped can stop it when the last reel lands.
   /// </summary>
   int mSpinHandler;
   /// <summary>
   /// mSpinPhase 1 means the loop sound is pending; Update adds frame time to mSpinTime and starts
   /// the loop once it reaches 0.5 s.
   /// </summary>
   float mSpinTime;
   int mSpinPhase;
   /// <summary>
   /// Symbol effects still playing: raised for each effect started in DoAnimatePayLine and lowered
   /// in MyEffectDoneCallback.
   /// </summary>
   int mPLEffectCnt;
   /// <summary>
   /// True while a free-spin popup is open; the phase steps set it and PopUpEnd clears it.
   /// </summary>
   bool mDialogOn;
   float mCnt;

   /// <summary>
   /// 0 is idle, 1 opens the popup on the next Update, and 2 waits each frame for mDialogOn to
   /// clear.
   /// </summary>
   int mPrepareFreeSpinPhase;
   int mEndFreeSpinPhase;

   /// <summary>
   /// Optional scene objects, each null-checked before use; Light_Luster is hidden in Start and
   /// shown, with Light_Cats hidden, for a bonus of type 1.
   /// </summary>
   public GameObject Light_Luster;
   public GameObject Light_Cats;

   void Awake()
   {
      // Game id and atlas are set before base.Awake() runs, so they are already in place while it
      // executes.
      mGameID = "cats";
      mAtlas = GetUIAtlas("Atlases/SM_Cat_Anims");

      base.Awake();
      LoadBaseSfx();
      Sfx.CreateSfxPlayer("sfx/Catnip/");

      Sfx.AddSfx("CatsAmbient", "Catnip", true, true, true);

      Sfx.AddSfx("Win2", "2 szimbolum", true, false, false);
      Sfx.AddSfx("Win3", "3 szimbolum", true, false, false);
      Sfx.AddSfx("Win4", "4 szimbolum", true, false, false);
      Sfx.AddSfx("Win5", "5 szimbolum", true, false, false);

      // Registers meow0 to meow6 against CatMeow1 to CatMeow7, so index i plays file i+1; for
      // example meow0 uses CatMeow1.
      for ( int i = 0; i < 7; i++ )
      {
         Sfx.AddSfx("meow" + i, "CatMeow" + (i+1), true, false, false);
      }

      Sfx.AddSfx("SpinStart", "tarcsaforgas normal 02 eleje", true, false, false);
      Sfx.AddSfx("SpinStop", "tarcsaforgas normal 02 vege", true, false, false);
      Sfx.AddSfx("Spin", "tarcsaforgas normal 02", true, true, false);

      Sfx.AddSfx("Crystal", "crystal-glass", true, false, false);
      Sfx.AddSfx("StartBonusGame", "catniphit", true, false, false);

      Sfx.AddSfx("Puff1", "petarda1", true, false, false);
      Sfx.AddSfx("Puff2", "petarda2", true, false, false);
      Sfx.AddSfx("Puff3", "petarda3", true, false, false);

      Sfx.AddSfx("Windup", "windup", true, false, false);
      Sfx.AddSfx("Toy", "baby-toy", true, false, false);
      Sfx.AddSfx("Celebration", "celebration", true, false, false);
      Sfx.AddSfx("Hiss", "hiss", true, false, false);

      Sfx.AddSfx("NewMeow1", "new_meow1", false, false, false);
      Sfx.AddSfx("NewMeow2", "new_meow2", false, false, false);
      Sfx.AddSfx("NewMeow3", "new_meow3", false, false, false);
      Sfx.AddSfx("NewMeow4", "new_meow4", false, false, false);

      mCatsGame = this;
      mSpinPhase = 0;
      mPLEffectCnt = 0;
      mDialogOn = false;

      mPrepareFreeSpinPhase = 0;
      mEndFreeSpinPhase = 0;

      Vector3 NoFreespinCameraPos = new Vector3(-0.55f, -0.73f, -19.0f);
      Vector3 FreeSpinCameraPos = new Vector3(1.2f, 0.6f, -16.3f);

      // Free-spin camera z moves by the difference between the main camera aspect and 1.333752.
      // With an aspect of 1.777752 the shift is +0.444, taking z from -16.3 to -15.856 before the
      // offset from the normal position goes to SlotZoom.
      FreeSpinCameraPos.z = FreeSpinCameraPos.z + (GetMyMainCamera().aspect - 1.333752f);
      SlotZoom.Setup( FreeSpinCameraPos - NoFreespinCameraPos, 2.0f);

      SlotZoom.NoFreeSpinZoom();
   }

   void Start()
   {
      base.Start();
      RotateTiles();
      mState = State.NOP;

      Sfx.PlaySfx("CatsAmbient");

      if ( Light_Luster != null )
      {
         Light_Luster.SetActive(false);
      }

   }

   void OnDisable()
   {
      // Unregisters the sounds that Awake added from sfx/Catnip/.
      Sfx.RemoveAllSfxByPath("sfx/Catnip/");
   }

   void Update()
   {
      base.Update();

      // Both free-spin step machines advance here, one step per frame while their phase is above
      // zero.
      if (mPrepareFreeSpinPhase > 0 )
      {
         DoPrepareFreeSpinPhase();
      }

      if ( mEndFreeSpinPhase > 0 )
      {
         DoEndFreeSpinPhase();
      }

      // Resetting mSpinPhase to 0 after the loop starts makes this fire once per spin.
      if ( mSpinPhase > 0 )
      {
         mSpinTime += Time.deltaTime;

         if ( mSpinTime >= 0.5f )
         {
            mSpinHandler = Sfx.PlaySfx("Spin");
            mSpinPhase = 0;
         }
      }

   }

   /// <summary>
   /// Resetting mState to NOP ends the busy answer that DoIsAnimatingPayLine gives in the BigWin
   /// state.
   /// </summary>
   public void BigWinEnd()
   {
      mState = State.NOP;
      BottomGui.SetWholeScreenButton(false);
      EndBigWin();
   }

   public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
   {
      // A big win takes precedence. mNeedBigWin is cleared so the big win starts once, paylines
      // are hidden, and the method returns before any payline animation or win sound.
      if ( IsBigWin() && mNeedBigWin )
      {
		 Debug.Log("------     Big    Win     -----------");
         mNeedBigWin = false;
         mState = State.BigWin;
         mPayLineMan.HideAll();

         StartBigWin();
         CatBigWin.mInstance.BigWinStart(gameObject, (int)mAllWin);
         Sfx.PlaySfx("Win5");
         return;
      }

      if ( IsSymbolEffect(aWin.mSymbol) )
      {
         PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);

         mState = State.PLEffect;

         mPLEffectCnt = 0;
         // One effect starts for each position holding the win symbol or a wild, and each is
         // counted so DoIsAnimatingPayLine waits for every callback. The delay grows by 0.1 s per
         // position, so n = 2 starts after 0.2 s.
         for ( int n = 0; n < aWin.mCount; n++ )
         {
            int pl = GetWinSymbol(aWin.mPayline, n);

            if ( pl == aWin.mSymbol )
            {
               mPLEffectCnt++;
               PlaySymbolEffect(aWin.mSymbol, aWin.mPayline, n, MyEffectDoneCallback, 0.1f*n);
            }
            else if ( pl == LocalServer.GetWildIndex() )
            {
               mPLEffectCnt++;
               PlaySymbolEffect(LocalServer.GetWildIndex(), aWin.mPayline, n, MyEffectDoneCallback, 0.1f*n);
            }

         }
      }
      else             // fix wild by fading & compound it to looking good
      {
         PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);

         int wild_count;

         // Wilds are counted only for a paying win; with mWin at 0 the compound step is skipped.
         if ( aWin.mWin > 0)
         {
             wild_count = GetWildCountInPayline(aPayLine, aCount, 8, true);
         }
         else
         {
             wild_count = 0;
         }

         // Compounding needs a mix: an all-wild line or a line with no wild skips it. For example,
         // aCount 3 with one wild compounds the fade using the id of the line's non-wild symbol.
         if ( wild_count > 0 && wild_count < aCount )     // if no win at greater numbers of symbols, compound fixed wild there too
         {
            int non_wild = GetNoWildInPayline(aPayLine, aCount, 8, true);
            CompoundIt(aPayLine, aCount, 8, "symbol_wildfade", LocalServer.mSymbols[non_wild].mId, null, true);
         }
      }

      // The sound plays only for the last line of a batch (aMore false). Its name is built from
      // aCount, so three symbols play Win3; Win2 to Win5 are registered.
      if ( !aMore )
      {
         Sfx.PlaySfx("Win" + aCount);
      }
   }

   public override void PlayScatterSfx(int aSymbol)
   {
      if ( aSymbol == 10 )
      {
         Sfx.PlaySfx("Windup");
         return;
      }

      if ( aSymbol == 9 )
      {
         Sfx.PlaySfx("Toy");
         return;
      }
   }

   /// <summary>
   /// Passed to PlaySymbolEffect; each finished effect lowers the counter that DoIsAnimatingPayLine
   /// watches.
   /// </summary>
   public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
   {
      mPLEffectCnt--;

   }

   /// <summary>
   /// In PLEffect this returns false and drops back to NOP once every effect callback has arrived.
   /// Otherwise it asks about the tile animation and, when that has ended, removes compounds made
   /// in DoAnimatePayLine.
   /// </summary>
   public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
   {
      if ( mState == State.BigWin )
      {
         return true;
      }

      if ( mState == State.PLEffect )
      {
         if ( mPLEffectCnt <= 0 )
         {
            mState = State.NOP;
            return false;
         }
         return true;
      }

      bool result = IsPlayingTileAnim(aPayLine, aCount, true);
      if ( !result )
      {
          RemoveAllCompound();
      }
      return result;
   }
    /// <summary>
    /// Plays the start sound now and arms the loop sound that Update starts 0.5 s later.
    /// </summary>
    public override void ReelStartSound()
   {
        Sfx.PlaySfx("SpinStart");
       mSpinTime = 0;
       mSpinPhase = 1;
   }

   /// <summary>
   /// Runs once per reel: scatter checks for symbols 9, 10 and 11, then a stop sound every time; on
   /// the last reel (index Count-1) the loop sound is also stopped.
   /// </summary>
   public override void ReelStopped(int aReelIndex)
   {
      base.ReelStopped(aReelIndex);

      CheckScatterStopped(aReelIndex, 9);  // Toy
      CheckScatterStopped(aReelIndex, 10);
      CheckScatterStopped(aReelIndex, 11);

      if ( aReelIndex == mReels.Count-1 )
      {
         Sfx.StopSfx(mSpinHandler);
      }

      Sfx.PlaySfx("SpinStop" );
   }

   /// <summary>
   /// Queues the start popup for the next Update, then runs the base preparation.
   /// </summary>
   public override void PrepareFreeSpin()
   {
      mPrepareFreeSpinPhase = 1;

      base.PrepareFreeSpin();
   }

   /// <summary>
   /// After the base runs, the spin button stays blocked until the end popup closes and the phase
   /// step finishes the free spins.
   /// </summary>
   public override void DoneFreeSpin()
   {
      base.DoneFreeSpin();

      mIgnoreSpinButton = true;
      mEndFreeSpinPhase = 1;
   }

   /// <summary>
   /// Bonus type 1 starts CatLustreGameMan's mini game with the lights swapped; any other type
   /// starts Cat3BoxGameMan's. In both cases the HUD switches to mini-game mode and the paylines
   /// hide.
   /// </summary>
   public override void StartBonus()
   {
      base.StartBonus();
      if ( mWinnings[mBonusNdx].mBonusType == 1 )
      {
         if ( Light_Luster != null )
         {
            Light_Luster.SetActive(true);
         }

         if ( Light_Cats != null )
         {
            Light_Cats.SetActive( false );
         }
         CatLustreGameMan.mInstance.MiniGameInit();   
      }
      else
      {
         Cat3BoxGameMan.mInstance.MiniGameInit();
      }

      mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
      mPayLineMan.Hide();
   }

   /// <summary>
   /// Step 1 opens the start popup with the free-spin count. Step 2 repeats each frame until
   /// PopUpEnd clears mDialogOn, then re-enables the spin button and starts the free-spin button
   /// blinking.
   /// </summary>
   void DoPrepareFreeSpinPhase()
   {
      if( mPrepareFreeSpinPhase == 1 )
      {
         mDialogOn = true;
         InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatFreeSpinStart, "" + GetFreeSpinWon(), gameObject, 10);

         mPrepareFreeSpinPhase++;
      }
      else if( mPrepareFreeSpinPhase == 2 )
      {
         if( mDialogOn == false )
         {
            mIgnoreSpinButton = false;
            mPrepareFreeSpinPhase = 0;

            BottomGui.FreeSpinButtonBlinkStart();
         }
      }

   }

   /// <summary>
   /// The same two steps run for the end popup showing mFreeSpinWon. Only after the popup closes
   /// are the winnings added and the free spins ended, in that order.
   /// </summary>
   void DoEndFreeSpinPhase()
   {
      if( mEndFreeSpinPhase == 1 )
      {
         mDialogOn = true;
         InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatFreeSpinEnd, "" + mFreeSpinWon, gameObject, 1);
         mEndFreeSpinPhase++;
      }
      else if( mEndFreeSpinPhase == 2 )
      {
         if( mDialogOn == false )
         {
            mEndFreeSpinPhase = 0;
            mIgnoreSpinButton = false;

            AddFreeSpinWon();
            EndFreeSpin();
         }
      }

   }

   /// <summary>
   /// Id 77 closes the jackpot dialog and resets the HUD. Any other id counts as a free-spin popup
   /// closing, which lets the waiting phase step move on.
   /// </summary>
   public void PopUpEnd(int aId)
   {
      if ( aId  == 77 )
      {
         mJPDialogOn = false;

         mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
         DoneJackpotWinAnim();
      }else
      {
            mDialogOn = false;
      }
   }

   void OnBuyChipsButtonPressed()
   {
   }
}
