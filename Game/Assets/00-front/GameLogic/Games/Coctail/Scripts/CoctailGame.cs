/*
 * Runs the cocktail-themed slot on top of DGame. Each frame, Update advances the free-spin start
 * and end popup steps, the MiniGameA state and the delayed reel loop sound. DoAnimatePayLine
 * chooses between a big win, symbol effects and plain payline animation, then picks a win sound
 * from the line's first symbol and its count; DoIsAnimatingPayLine reports when that display ends.
 * The ambient music is kept by handle, so the free-spin steps can mute it under their own loop and
 * restore it afterwards.
 */
using UnityEngine;

public class CoctailGame : DGame
{
   public static CoctailGame mCoctailGame = null;

   enum State
   {
      NOP,
      PLEffect,
      MiniGameA,
      BigWin,
   };

   enum MixerState
   {
      NOP,
      Idle,
      WatchSpin,
      Happy,
   };

   State mState;
   float mAnimCnt;
   int mPLAnimPhase;
   int mPLAPayLine;
   int mPLACount;
   int mSpinHandler;
   float mSpinTime;
   int mSpinPhase;
   int mPLEffectCnt;
   bool mDialogOn;
   float mCnt;
   MixerState mMixerState;

   /// <summary>
   /// Handles returned by Sfx.PlaySfx. A value of -1 for the free-spin loop means it is not
   /// playing, and the start step tests this so the loop starts only once.
   /// </summary>
   public int mMusicSfxHandler = -1;
   public int mFreeLoopSfxHandler = -1;
   int mMiniGamePhase;
   float mMiniGameTime;
   int mMiniGameDummy;

   /// <summary>
   /// Must carry a BgHumanAnimation, because OnWinEvent calls it without a check.
   /// </summary>
   public GameObject MixerMan;

   int mPrepareFreeSpinPhase;
   int mEndFreeSpinPhase;

   /// <summary>
   /// Clears the static instance before teardown so mCoctailGame does not point at a destroyed
   /// game.
   /// </summary>
   void OnDestroy()
   {
      mCoctailGame = null;
      GameDestroy();
   }

   void Awake()
   {
      // Game id and atlas are set before base.Awake() runs, so they are in place while it
      // executes.
      mGameID = "coctail";
      mAtlas = GetUIAtlas("Atlases/SM_Coctail_Anims");

      base.Awake();
      LoadBaseSfx();
      Sfx.CreateSfxPlayer("sfx/Coctail/");

      Sfx.AddSfx("CoctailAmbient", "music_jazzLoop", true, true, true );

      Sfx.AddSfx("Win2", "sfx_win_1", true, false, false);
      Sfx.AddSfx("Win3", "sfx_win_2", true, false, false);
      Sfx.AddSfx("Win4", "sfx_win_3", true, false, false);
      Sfx.AddSfx("Win5", "sfx_win_4", true, false, false);

      Sfx.AddSfx("SpinStart", "sfx_spin_pull_01", true, false, false);
      Sfx.AddSfx("SpinStop", "sfx_spin_lock_01", true, false, false);
      Sfx.AddSfx("Spin", "sfx_spin_reel_01", true, true, false);

      Sfx.AddSfx("minigame_drinkUp", "sfx_minigame_drinkUp", true, false, false);
      Sfx.AddSfx("minigame_eat_olive", "sfx_minigame_eat_olive", true, false, false);
      Sfx.AddSfx("minigame_finaliconTap", "sfx_minigame_finaliconTap", true, false, false);
      Sfx.AddSfx("minigame_iconTap", "sfx_minigame_iconTap", true, false, false);

      Sfx.AddSfx("Cocktail_Ice", "cocktail_icedrop", true, false, false);
      Sfx.AddSfx("Ice-clink", "ice-clink", true, false, false);
      Sfx.AddSfx("Beer", "beer", true, false, false);
      Sfx.AddSfx("Champaign", "champaign", true, false, false);
      Sfx.AddSfx("Firework_candle", "firework_candle", true, false, false);
      Sfx.AddSfx("Paperflip", "paperflip", true, false, false);
      Sfx.AddSfx("Water", "water", true, false, false);
      // Looping sound that DoPrepareFreeSpinPhase plays as the free-spin loop.
      Sfx.AddSfx("Minigame", "cocktailfgameloop", true, true, false);
      Sfx.AddSfx("minigame_textout", "shine-ding2", true, false, false);


      // Symbols 9 and 10 get a ParticleBurst prefab at zero offset.
      AddEffect2Symbol(9, 0, "Prefabs/ParticleBurst", new Vector3(0,0,0));
      AddEffect2Symbol(10, 0, "Prefabs/ParticleBurst", new Vector3(0,0,0));

      mCoctailGame = this;
      mSpinPhase = 0;
      mPLEffectCnt = 0;
      mDialogOn = false;

      mPrepareFreeSpinPhase = 0;
      mEndFreeSpinPhase = 0;
   }

   void Start()
   {
      base.Start();

      MixerPlayIdle();

      mState = State.NOP;

      // The handle is kept so the free-spin steps can mute and restore this music.
      mMusicSfxHandler = Sfx.PlaySfx("CoctailAmbient");
   }

   void OnDisable()
   {
      Sfx.RemoveAllSfxByPath("sfx/Coctail/");
   }

   void Update()
   {
      base.Update();

      MixerUpdate();

      if ( mPrepareFreeSpinPhase > 0 )
      {
         DoPrepareFreeSpinPhase();
      }

      if ( mEndFreeSpinPhase > 0 )
      {
         DoEndFreeSpinPhase();
      }

      switch ( mState )
      {
      case State.MiniGameA:
         DoMiniGameA();
         break;
      }

      // The loop sound starts 0.25 s after ReelStartSound, and resetting the phase to 0 makes it
      // fire once per spin.
      if ( mSpinPhase > 0 )
      {
         mSpinTime += Time.deltaTime;

         if ( mSpinTime >= 0.25f )
         {
            mSpinHandler = Sfx.PlaySfx("Spin");
            mSpinPhase = 0;
         }
      }
   }

   /// <summary>
   /// Resetting mState to NOP ends the busy answer that DoIsAnimatingPayLine gives during a big
   /// win.
   /// </summary>
   public void BigWinEnd()
   {
      mState = State.NOP;
      EndBigWin();
   }

   public override void DoAnimatePayLine(int aPayLine, int aCount, Wining aWin, bool aMore)
   {
      // A big win takes precedence: it starts once, hides the paylines, and returns before any
      // payline animation or win sound.
      if ( IsBigWin() && mNeedBigWin)
      {
         Debug.Log("------     Big    Win     -----------");

         mNeedBigWin = false;
         mState = State.BigWin;
         mPayLineMan.HideAll();
         
        StartBigWin();
        CoctailBigWin.mInstance.BigWinStart(gameObject, (int)mAllWin);
        Sfx.PlaySfx("Win5");

         return;
      }

     

      if ( IsSymbolEffect(aWin.mSymbol) )
      {
               PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);

         mState = State.PLEffect;

         mPLEffectCnt = 0;
         // Each position holding the win symbol or a wild gets a counted effect, delayed 0.1 s per
         // position; for example, n = 3 starts after 0.3 s.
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
      else
      {
          PlayWinAnimOnPayLine(aPayLine, aCount, aWin.mDirection);
      }

      // The sound plays only for the last line of a batch and is picked from the symbol at
      // position 0. Symbol 3 over 4 positions plays Beer, but over 5 falls through to Win5; symbol
      // 2 switches to Win at 4.
      if ( !aMore )
      {
         int sym = GetWinSymbol(aPayLine, 0);
         if ( sym == 2 && aCount <= 3 )             // olive sound
         {
            Sfx.PlaySfx("minigame_eat_olive");
         }
         else
         if ( sym == 3 && aCount <= 4 )             // beer sound
         {
            Sfx.PlaySfx("Beer");
         }
         else
         if ( sym == 5 && aCount <= 4 )             // champaign 
         {
            Sfx.PlaySfx("Champaign");
         }
         else
         if ( sym == 6 && aCount <= 4 )             // ice 
         {
            Sfx.PlaySfx("Cocktail_Ice");
         }
         else
         if ( sym == 7 && aCount <= 4 )             // glass + ice 
         {
            Sfx.PlaySfx("Ice-clink");
         }
         else
         {
            Sfx.PlaySfx("Win" + aCount);
         }
      }
   }

   public override void PlayScatterSfx(int aSymbol)
   {
      if ( aSymbol == 9 )
      {
         Sfx.PlaySfx("Paperflip");
         return;
      }

      if ( aSymbol == 10 )
      {
         Sfx.PlaySfx("Water");
         return;
      }
   }

   /// <summary>
   /// Each finished effect lowers the counter that DoIsAnimatingPayLine waits on.
   /// </summary>
   public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
   {
      mPLEffectCnt--;
   }

   /// <summary>
   /// In PLEffect this returns false and drops back to NOP once every effect callback has arrived.
   /// Otherwise it asks about the tile animation and removes compounds once that animation ends.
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
   /// Plays the start sound and arms the loop that Update starts 0.25 s later.
   /// </summary>
   public override void ReelStartSound()
   {
       Sfx.PlaySfx("SpinStart");
       mSpinTime = 0;
       mSpinPhase = 1;

       MixerPlayWatchSpin();
   }

   /// <summary>
   /// Runs once per reel: scatter checks for 9, 10 and 11, then a stop sound each time; the last
   /// reel also stops the loop sound.
   /// </summary>
   public override void ReelStopped(int aReelIndex)
   {
      base.ReelStopped(aReelIndex);

      CheckScatterStopped(aReelIndex, 9);  // Paper-flip
      CheckScatterStopped(aReelIndex, 10); // Water
      CheckScatterStopped(aReelIndex, 11);

      if ( aReelIndex == mReels.Count-1 )
      {
         Sfx.StopSfx(mSpinHandler);
         MixerPlayIdle();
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
   /// After the base runs, the spin button stays blocked until the end popup closes.
   /// </summary>
   public override void DoneFreeSpin()
   {
      base.DoneFreeSpin();

      mIgnoreSpinButton = true;
      mEndFreeSpinPhase = 1;
   }

   /// <summary>
   /// Runs the base first, then switches the HUD to mini-game mode, hides the paylines and starts
   /// CoctailBonusGameMan's mini game.
   /// </summary>
   public override void StartBonus()
   {
      base.StartBonus();

      mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
      mPayLineMan.Hide();
      CoctailBonusGameMan.mInstance.MiniGameInit();
   }

   void CameraManDone()
   {
      mMiniGamePhase ++;
   }

   void DoMiniGameA()
   {
   }

   /// <summary>
   /// Step 1 also mutes the ambient music and starts the free-spin loop. The -1 guard keeps a
   /// second pass from stacking loops.
   /// </summary>
   void DoPrepareFreeSpinPhase()
   {
      if( mPrepareFreeSpinPhase == 1 )
      {
         mDialogOn = true;
         InGameGui.PopUpTableActivate(InGameGui.PopUpState.CoctailFreeSpinStart, "" + GetFreeSpinWon(), gameObject, 10);

         mPrepareFreeSpinPhase++;

         if ( mFreeLoopSfxHandler < 0 )
         {
            mFreeLoopSfxHandler = Sfx.PlaySfx("Minigame");
            Sfx.SetSfxVolume(mMusicSfxHandler, 0f, true);
         }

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
   /// Step 1 restores the music volume and stops the loop before waiting; resetting the handle to
   /// -1 lets the next free spins start the loop again. Once the popup closes, the winnings are
   /// added before EndFreeSpin.
   /// </summary>
   void DoEndFreeSpinPhase()
   {
      if( mEndFreeSpinPhase == 1 )
      {
         mDialogOn = true;
         InGameGui.PopUpTableActivate(InGameGui.PopUpState.CoctailFreeSpinEnd, "" + mFreeSpinWon, gameObject, 1);
         mEndFreeSpinPhase++;

         Sfx.SetSfxVolume(mCoctailGame.mMusicSfxHandler, 1f, true);
         Sfx.StopSfx ( mFreeLoopSfxHandler);
         mFreeLoopSfxHandler = -1;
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
   /// Id 77 ends the jackpot dialog and resets the HUD; any other id releases the waiting free-spin
   /// step.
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

   void MixerPlayIdle()
   {
   }

   void MixerPlayWatchSpin()
   {
   }

   void MixerUpdate()
   {
   }
   
   /// <summary>
   /// Calls SetAnimHappy(false) on MixerMan's BgHumanAnimation when a win event is reported.
   /// </summary>
   public override void OnWinEvent()
   {
        MixerMan.GetComponent<BgHumanAnimation>().SetAnimHappy(false);
   }
}
