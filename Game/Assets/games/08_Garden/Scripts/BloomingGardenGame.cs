/*
 * Drives one slot-machine game on top of DGame, adding its sounds, win presentation, free-spin and
 * bonus sequences and a weather cycle. Base-class hooks such as PrepareFreeSpin, DoneFreeSpin,
 * StartBonus and DoAnimatePayLine mostly just set a phase or state value. Update then advances
 * those small state machines each frame, and any step that opens a popup waits until PopUpEnd
 * clears mDialogOn. The weather runs as a numbered mode in which odd modes are one-second fades
 * and even modes hold still; the end of the rain is triggered by the last reel stopping. Sound
 * handles returned by Sfx.PlaySfx are kept in fields so the matching loop can be stopped later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BloomingGardenGame : DGame
{
  public GameObject mFreeSpinTalca;

  /// <summary>
  /// Handles returned by Sfx.PlaySfx for the looping tracks, kept so StopSfx can end that same
  /// instance; each stays -1 until its track has been started.
  /// </summary>
  int mMusicSfxHandler = -1;
  int mRainSfxHandler = -1;
  int mMusic2SfxHandler = -1;

  /// <summary>
  /// Selects the per-frame work in Update. MiniGameA counts down to the bonus game and BigWin waits
  /// for its popup to close; NOP and any other value do nothing.
  /// </summary>
  enum State
  {
    NOP,
    PLEffect,
    MiniGameA,
    BigWin,
  };

  State mState;
  float mAnimCnt;

  int mPLAnimPhase;
  int mPLAPayLine;
  int mPLACount;
  int mSpinHandler;
  float mSpinTime;

  /// <summary>
  /// Set to 1 by ReelStartSound. Update then counts mSpinTime and, after 0.5 s, starts the spin
  /// loop, whose handle goes to mSpinHandler so ReelStopped can stop it.
  /// </summary>
  int mSpinPhase;
  int mPLEffectCnt;
  /// <summary>
  /// Set when this game opens a popup and cleared by PopUpEnd. The free-spin phases and the BigWin
  /// state poll it to know when the dialog has been closed.
  /// </summary>
  bool mDialogOn;
  /// <summary>
  /// Shared timer for the free-spin start delay and the bonus countdown; each resets it before use.
  /// </summary>
  float mCnt;
  /// <summary>
  /// Step counters for the free-spin start and end sequences. 0 means idle, and Update calls the
  /// matching Do method only while the value is above 0.
  /// </summary>
  int mPrepareFreeSpinPhase;
  int mEndFreeSpinPhase;

  Vector3 mCameraStartPos;
  Vector3 mSlotMachineStartPos;
  public GameObject mBloomHelper;
  public GameObject mRainBox;

  Color mNormalFogColor;
  Color mRainFogColor;
  float mNormalFogDensity;
  float mRainFogDensity;
  float mRainRainbowAlpha;
  /// <summary>
  /// Weather step: 0 clear, 1 fading into rain, 2 raining, 3 fading out of rain while the rainbow
  /// appears, 4 clear with rainbow, 5 rainbow fading out. HandleWeather does work only in the odd
  /// modes.
  /// </summary>
  int mWeatherMode;
  /// <summary>
  /// Seconds into the current weather fade, used directly as the Lerp factor and reset to 0 when a
  /// fade finishes.
  /// </summary>
  float mWeatherTimer;

  public ParticleSystem mVolumeLightEffect;
  public ParticleSystem mDustEffect;

  public SpriteRenderer mRainbowSprite;

  // bonus spec
  public GameObject mBonusGameGO;

  /// <summary>
  /// Seconds since the current payline animation began; DoIsAnimatingPayLine compares it with 1.9 s
  /// or 3 s.
  /// </summary>
  float mPlayAnimTimer;
  public GameObject mBigWinGO;

  # region override

  public void BigWinEnd()
  {
  }

  /// <summary>
  /// Symbol 9 gets one landing sound and symbols 10 and 11 share another; every other symbol stays
  /// silent.
  /// </summary>
  public override void PlayScatterSfx( int aSymbol )
  {
    if( aSymbol == 9 )
    {
      Sfx.PlaySfx( "Reel_stop_fs" );
    }
    else if( aSymbol == 10 || aSymbol == 11 )
    {
      Sfx.PlaySfx( "Reel_stop_bonus" );
    }
  }

  public override void DoAnimatePayLine( int aPayLine, int aCount, Wining aWin, bool aMore )
  {
    // The big-win popup is shown only once, because mNeedBigWin is cleared here. The BigWin state
    // then lasts until Update sees the popup closed and calls EndBigWin.
    if( IsBigWin() && mNeedBigWin == true )
    {
      mDialogOn = true;
      InGameGui.PopUpTableActivate( InGameGui.PopUpState.GardenBigWin, "" + (int)mAllWin, mInstance.gameObject, 999);
      mBigWinGO.SendMessage( "PlayBigWin", GetBigWinLevel(), SendMessageOptions.DontRequireReceiver );
      Debug.Log( "------     Big    Win     -----------" );
      mNeedBigWin = false;
      mState = State.BigWin;
      mPayLineMan.HideAll();
      StartBigWin();
      Sfx.PlaySfx( "Win5" );
    }
    else
    {
      // A butterfly win launches one flying model for each counted tile on the payline.
      for( int i = 0; i < aWin.mCount; i++ )
      {
        if( TF_Blooming_Tile.IsButterfly( aWin.mSymbol ) ) FlyButterfly( aWin.mPayline, i, aWin.mSymbol );
      }

      // Restarting the timer opens the window that DoIsAnimatingPayLine measures for this payline.
      mPlayAnimTimer = 0.0f;
      PlayWinAnimOnPayLine( aPayLine, aCount, aWin.mDirection );

      // Sounds play only for the last payline in the batch, so several winning lines together
      // produce a single sound set.
      if( !aMore )
      {
        // A wild on the line (8 is passed as the wild symbol) adds its own sound on top of the
        // symbol sound.
        if( GetWildCountInPayline( aPayLine, aCount, 8, true ) > 0 )
        {
          Sfx.PlaySfx( "Dandelion_prefab" );
        }

        // The value from GetNoWildInPayline picks one sound for each value from 0 to 7. Anything
        // else falls back to a count sound; for example, a 4-tile win plays Win4, which Awake
        // registers as blooming_win_2.
        int ws = GetNoWildInPayline( aPayLine, aCount, 8, true );
        if( ws == 0 )
        {
          Sfx.PlaySfx( "Trowel_Prefab" );
        }
        else if( ws == 1 )
        {
          Sfx.PlaySfx( "Gloves_prefab" );
        }
        else if( ws == 2 )
        {
          Sfx.PlaySfx( "Nest_prefab" );
        }
        else if( ws == 3 )
        {
          Sfx.PlaySfx( "Can_prefab" );
        }
        else if( ws == 4 )
        {
          Sfx.PlaySfx( "Butterfly01_prefab" );
        }
        else if( ws == 5 )
        {
          Sfx.PlaySfx( "Butterfly02_prefab" );
        }
        else if( ws == 6 )
        {
          Sfx.PlaySfx( "Butterfly03_prefab" );
        }
        else if( ws == 7 )
        {
          Sfx.PlaySfx( "Butterfly04_prefab" );
        }
        else
        {
          Sfx.PlaySfx( "Win"+aCount );
        }
      }
    }
  }

  public void PlaySfx( string aName )
  {
    Sfx.PlaySfx( aName );
  }

  void PlayRainSfx()
  {
    mRainSfxHandler = Sfx.PlaySfx( "Rain_loop" );
  }

  void StopRainSfx()
  {
    Sfx.StopSfx( mRainSfxHandler );
  }

  /// <summary>
  /// Swaps the base music for the bonus track. StopBonusMusic does the reverse and stores a fresh
  /// handle for the base music.
  /// </summary>
  public void StartBonusMusic()
  {
    Sfx.StopSfx( mMusicSfxHandler );
    mMusic2SfxHandler = Sfx.PlaySfx( "Music_2" );
  }

  public void StopBonusMusic()
  {
    Sfx.StopSfx( mMusic2SfxHandler );
    mMusicSfxHandler = Sfx.PlaySfx( "Music" );
  }

  public void FlyButterfly( int aPayLine, int aNdx, int aSymbol )
  {
    // The model is sized to the root scale times Tile3D.gScale (1.5 from Awake) and placed at the
    // tile centre. Every MonoBehaviour on it is enabled before Fly is sent, so its scripts run
    // even if the model arrived with them disabled.
    GameObject obj = SymbolHelper3D.The.GetModel( aSymbol );
    obj.transform.localScale = transform.localScale * Tile3D.gScale;
    obj.transform.position = GetTileCenter( aPayLine, aNdx );
    MonoBehaviour[] mbs = obj.GetComponents<MonoBehaviour>();
    foreach( MonoBehaviour mb in mbs )
    {
      mb.enabled = true;
    }
    obj.SendMessage( "Fly" );
  }

  public override void OnWinEvent()
  {
    int cnt = 0;
    // Counts the winnings with a payline index of 0 or more, skipping negative ones, and passes
    // that count to the bloom helper.
    for( int i = 0; i < mWinnings.Count; ++i )
    {
      if( mWinnings[i].mPayline < 0 )
      {
      }
      else
      {
        cnt += 1;
      }
    }
    mBloomHelper.SendMessage( "Bloom", cnt );
  }

  public void MyEffectDoneCallback(int aSymbol, int aPayLine, int aNdx)
  {
    mPLEffectCnt -= 1;
  }

  public override bool DoIsAnimatingPayLine( int aPayLine, int aCount )
  {
    // For as long as the BigWin state lasts, the payline animation is reported as still running.
    if( mState == State.BigWin ) return true;

    // The symbol at position 0 of the payline decides the length: butterfly wins run for 3 s and
    // all others for 1.9 s.
    int s = GetWinSymbol( aPayLine, 0 );
    if( TF_Blooming_Tile.IsButterfly( s ) ) return mPlayAnimTimer < 3.0f;
    return mPlayAnimTimer < 1.9f;
  }

  public override void ReelStartSound()
  {
    Sfx.PlaySfx( "SpinStart" );
    mSpinTime = 0.0f;
    mSpinPhase = 1;
  }

  public override void ReelStopped(int aReelIndex)
  {
    base.ReelStopped(aReelIndex);

    // Each stopping reel is checked for symbols 9 and 11 as scatters.
    CheckScatterStopped(aReelIndex, 9);
    CheckScatterStopped(aReelIndex, 11);

    // The last reel ends the spin. A raining scene moves to mode 3 to fade out the rain, and the
    // spin loop started in Update is stopped.
    if (aReelIndex == mReels.Count-1)
    {
      if (mWeatherMode == 2)
      {
        mRainBox.SetActive(false);
        StopRainSfx();
        mWeatherMode = 3;
      }

      Sfx.StopSfx( mSpinHandler );
    }

    Sfx.PlaySfx("SpinStop");
  }

  public override void PrepareFreeSpin()
  {
    // Arming phase 1 hands the free-spin intro to DoPrepareFreeSpinPhase, which Update calls each
    // frame.
    mPrepareFreeSpinPhase = 1;
    base.PrepareFreeSpin();
  }

  public override void DoneFreeSpin()
  {
    base.DoneFreeSpin();
    // The spin button stays ignored until DoEndFreeSpinPhase has shown the end popup and that
    // popup has been closed.
    mIgnoreSpinButton = true;
    mEndFreeSpinPhase = 1;

    StopFsWeather();
  }

  public override void StartBonus()
  {
    base.StartBonus();
    // Update runs DoMiniGameA while in this state, and it opens the bonus game 3.5 s later.
    mState = State.MiniGameA;
    mCnt = 0.0f;
  }

  public void OnEndBonusGame()
  {
    Debug.Log( "end bonus game" );
    // Returns the reels to blur mode, the counterpart of the alpha mode set when the bonus game
    // opened.
    ReelCanvas.The.SetBlurMode();
    GardenBonusGameMan.mInstance.ShowEnd();
  }

  public override void AnimateScatters()
  {
    for (int i = 0; i < mWinnings[mScatterNdx].mScatter.Count; i++)
    {
      // Scatter entries are flat indices of row times 5 plus reel. For example, 12 gives reel 2
      // and row 2; mTiles is indexed one higher than that row, hence the +1 here and the -1 passed
      // to GetTileCenter.
      int reelNo = mWinnings[mScatterNdx].mScatter[i] % 5;
      int tileNo = (mWinnings[mScatterNdx].mScatter[i] / 5) + 1;
      TF_Blooming_Tile t = mReels[reelNo].mTiles[tileNo].GetComponent<TF_Blooming_Tile>();
      if (t)
      {
        Vector3 center = GetTileCenter(mReels[reelNo], tileNo-1);
        center.z -= 1.0f;
        t.FreeplayWin(center);
      }
    }
  }

  # endregion

  /////////////// running animation

  void DoMiniGameA()
  {
    mCnt = mCnt + Time.deltaTime;
    // After 3.5 s the reel canvas switches to alpha mode, the bonus object is activated and set
    // up, and the bonus manager is given this game object. Returning to NOP stops the countdown.
    if( mCnt >= 3.5f )
    {
      ReelCanvas.The.SetAlphaMode();
      Debug.Log( "start bonus game" );
      mBonusGameGO.SetActive( true );
      mBonusGameGO.SendMessage( "Setup", 0, SendMessageOptions.DontRequireReceiver );

      GardenBonusGameMan.mInstance.BonusGameInit( this.gameObject );
      mState = State.NOP;
    }
  }

  void DoPrepareFreeSpinPhase()
  {
    // Phase 1 starts the rain and restarts mCnt, and phase 2 waits 2.1 s before showing the
    // free-spin popup. Phase 3 waits for PopUpEnd to clear mDialogOn, then enables the spin
    // button, returns to 0 and starts the free-spin button blinking.
    if( mPrepareFreeSpinPhase == 1 )
    {
      StartFsWeather();
      mPrepareFreeSpinPhase = mPrepareFreeSpinPhase + 1;
      mCnt = 0.0f;
    }
    else if( mPrepareFreeSpinPhase == 2 )
    {
      mCnt = mCnt + Time.deltaTime;
      if( mCnt > 2.1f )
      {
        mDialogOn = true;
        InGameGui.PopUpTableActivate( InGameGui.PopUpState.GardenFreeSpinStart, "" + GetFreeSpinWon(), this.gameObject, 10 );
        mPrepareFreeSpinPhase = mPrepareFreeSpinPhase + 1;
      }
    }
    else if( mPrepareFreeSpinPhase == 3 )
    {
      if( mDialogOn == false )
      {
        mIgnoreSpinButton = false;
        mPrepareFreeSpinPhase = 0;

        BottomGui.FreeSpinButtonBlinkStart();
      }
    }
  }

  void DoEndFreeSpinPhase()
  {
    // Phase 1 shows the free-spin total. Phase 2 waits for the popup to close, then adds the
    // free-spin win, calls EndFreeSpin and leaves the phase at 0.
    if( mEndFreeSpinPhase == 1 )
    {
      mDialogOn = true;
      InGameGui.PopUpTableActivate( InGameGui.PopUpState.GardenFreeSpinEnd, "" + mFreeSpinWon, this.gameObject, 1 );
      mEndFreeSpinPhase = mEndFreeSpinPhase + 1;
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

  public void PopUpEnd( int aId )
  {
    // Every other popup id, including the 999, 10 and 1 used by the popups opened here, only
    // clears mDialogOn, which the waiting phases and the BigWin state poll.
    if( aId == 77 ) // jackpot
    {
      mJPDialogOn = false;
      mBottomGUI.SetHudState( BottomGui.SpinState.Normal );
      DoneJackpotWinAnim();
    }
    else
    {
      mDialogOn = false;
    }
  }

  #region unity

  /// <summary>
  /// Static handle to the live instance, set in Awake and cleared on destroy. The big-win popup is
  /// given its game object as the receiver.
  /// </summary>
  public static BloomingGardenGame mInstance = null;
  void OnDestroy()
  {
    mInstance = null;
    GameDestroy();
  }

  void Awake()
  {
    mInstance = this;
    // Tile scale, game id and atlas are assigned before base.Awake runs.
    Tile3D.gScale = 1.5f;
    mGameID = "garden";
    mAtlas = DGame.GetUIAtlas("Atlases/SM_Garden_Anims");
    base.Awake();
    DGame.LoadBaseSfx();

    Sfx.CreateSfxPlayer("sfx/garden/");
    Sfx.AddSfx( "SpinStart", "tarcsaforgas normal 02 eleje", true, false, false );
    Sfx.AddSfx( "SpinStop", "tarcsaforgas normal 02 vege", true, false, false );
    Sfx.AddSfx( "Spin", "tarcsaforgas normal 02", true, true, false );
    Sfx.AddSfx( "Amazing_win_ovation", "amazing_win_ovation", true, false, false );
    Sfx.AddSfx( "Big_win_ovation", "big_win_ovation", true, false, false );
    Sfx.AddSfx( "Bigwin_count_end", "bigwin_count_end", true, false, false );
    Sfx.AddSfx( "Bigwin_count_loop", "bigwin_count_loop", true, false, false );
    Sfx.AddSfx( "Beanhitfly1", "blooming_beanhitfly1", true, false, false );
    Sfx.AddSfx( "Bloom_trail", "blooming_bloom_trail", true, false, false );
    Sfx.AddSfx( "Butterfly01_prefab", "blooming_Blooming_Butterfly01_prefab", true, false, false );
    Sfx.AddSfx( "Butterfly02_prefab", "blooming_Blooming_Butterfly02_prefab", true, false, false );
    Sfx.AddSfx( "Butterfly03_prefab", "blooming_Blooming_Butterfly03_prefab", true, false, false );
    Sfx.AddSfx( "Butterfly04_prefab", "blooming_Blooming_Butterfly04_prefab", true, false, false );
    Sfx.AddSfx( "Can_prefab", "blooming_Blooming_Can_prefab", true, false, false );
    Sfx.AddSfx( "Dandelion_prefab", "blooming_Blooming_Dandelion_prefab", true, false, false );
    Sfx.AddSfx( "Gloves_prefab", "blooming_Blooming_Gloves_prefab", true, false, false );
    Sfx.AddSfx( "Gnome_prefab", "blooming_Blooming_Gnome_prefab", true, false, false );
    Sfx.AddSfx( "Nest_prefab", "blooming_Blooming_Nest_prefab", true, false, false );
    Sfx.AddSfx( "Seed_prefab", "blooming_Blooming_Seed_prefab", true, false, false );
    Sfx.AddSfx( "Trowel_Prefab", "blooming_Blooming_Trowel_Prefab", true, false, false );
    Sfx.AddSfx( "Bonus_camtrans_end", "blooming_bonus_camtrans_end", true, false, false );
    Sfx.AddSfx( "Bonus_camtrans_start", "blooming_bonus_camtrans_start", true, false, false );
    Sfx.AddSfx( "Countloop1", "blooming_countloop1", true, false, false );
    Sfx.AddSfx( "Drop-and-grow1", "blooming_drop-and-grow1", true, false, false );
    Sfx.AddSfx( "Drop-and-grow2", "blooming_drop-and-grow2", true, false, false );
    Sfx.AddSfx( "Lugasvirag1", "blooming_lugasvirag1", true, false, false );
    Sfx.AddSfx( "Plant_happy", "blooming_plant_happy", true, false, false );
    Sfx.AddSfx( "Plant_sad", "blooming_plant_sad", true, false, false );
    Sfx.AddSfx( "Rain_loop", "blooming_rain_loop", true, true, false );
    Sfx.AddSfx( "Sfxfail1", "blooming_sfxfail1", true, false, false );
    Sfx.AddSfx( "Music", "blooming_music", true, true, true );
    Sfx.AddSfx( "Music_2", "blooming_music_2", true, true, true );
    Sfx.AddSfx( "Ambient", "blooming_ambient", true, true, false );
    Sfx.AddSfx( "Win3", "blooming_win_1", true, false, false );
    Sfx.AddSfx( "Win4", "blooming_win_2", true, false, false );
    Sfx.AddSfx( "Win5", "blooming_win_3", true, false, false );
    Sfx.AddSfx( "Reel_stop_bonus", "blooming_reel_stop_bonus", true, false, false );
    Sfx.AddSfx( "Reel_stop_fs", "blooming_reel_stop_fs", true, false, false );

    mSpinPhase = 0;
    mPLEffectCnt = 0;
    mDialogOn = false;
    mPrepareFreeSpinPhase = 0;
    mEndFreeSpinPhase = 0;

    mWeatherMode = 0;
    mWeatherTimer = 0.0f;

    // The scene's authored fog is captured as the clear-weather look. Rain uses a dark blue colour
    // and four times the density, so 0.01, for example, becomes 0.04.
    mNormalFogColor = RenderSettings.fogColor;
    mNormalFogDensity = RenderSettings.fogDensity;
    mRainFogColor = new Color(0, 25.0f / 255.0f, 66.0f / 255.0f);
    mRainFogDensity = mNormalFogDensity * 4;
    // The rainbow's authored alpha is saved as its full strength. The sprite then starts hidden at
    // alpha 0 and is shown only by the weather cycle.
    mRainRainbowAlpha = mRainbowSprite.color.a;

    Color col = Color.gray; col.a = 0.0f;
    mRainbowSprite.color = col;
    mRainbowSprite.enabled = false;

    mRainBox.SetActive(false);
  }

  void Start()
  {
    SymbolHelper3D.The.Init();

    base.Start();
    mState = State.NOP;

    Sfx.PlaySfx( "Ambient" );
    mMusicSfxHandler = Sfx.PlaySfx( "Music" );

    mCameraStartPos = GetMyMainCamera().gameObject.transform.localPosition; // position
    mSlotMachineStartPos = gameObject.transform.localPosition;
  }

  void OnDisable()
  {
    // Unregisters every sound added under the path loaded in Awake.
    Sfx.RemoveAllSfxByPath( "sfx/garden/" );
  }

  void Update()
  {
    // Each frame runs, in order: the base update, the free-spin phase machines, the state switch,
    // the animation timer, the delayed spin loop and the weather.
    base.Update();

    // freespin
    if (mPrepareFreeSpinPhase > 0)
    {
      DoPrepareFreeSpinPhase();
    }

    if (mEndFreeSpinPhase > 0)
    {
      DoEndFreeSpinPhase();
    }

    switch( mState )
    {
      case State.MiniGameA:
        DoMiniGameA();
        break;
      case State.BigWin:
        if( !mDialogOn )
        {
          mState = State.NOP;
          EndBigWin();
        }
        break;
      default:
        break;
    }

    mPlayAnimTimer = mPlayAnimTimer + Time.deltaTime;

    // The spin loop starts 0.5 s after ReelStartSound has played SpinStart.
    if( mSpinPhase > 0 )
    {
      mSpinTime = mSpinTime + Time.deltaTime;
      if( mSpinTime >= 0.5f )
      {
        mSpinHandler = Sfx.PlaySfx( "Spin" );
        mSpinPhase = 0;
      }
    }

    HandleWeather();
  }

  #endregion

  private void OnBuyChipsButtonPressed()
  {
  }

  IEnumerator StartCoinAnimationWithDelay()
  {
    yield return new WaitForSeconds(0.5f);
  }

  void StartFsWeather()
  {
    // Rain starts only from clear weather, with or without the rainbow; calls made during a fade
    // or while raining are ignored.
    if (mWeatherMode == 0 || mWeatherMode == 4)
    {
      Debug.Log("StartFsWeather");
      mWeatherMode = 1;
    }
  }

  void StopFsWeather()
  {
    Debug.Log("StopFsWeather");
    // Jumps straight to the rainbow fade-out from whatever mode is current.
    mWeatherMode = 5;
  }

  void HandleWeather()
  {
    // Even modes are steady states and need no per-frame work.
    if (mWeatherMode % 2 == 0) return;

    Color col = Color.gray;

    // The timer grows by one per second, so each fade lasts about a second, and Lerp clamps the
    // factor at 1. For example, 0.5 s into mode 1 the fog density sits halfway, at 0.025 for 0.01
    // rising to 0.04.
    mWeatherTimer += 1.0f * Time.deltaTime;

    if (mWeatherMode == 1)
    {
      // rain starts
      RenderSettings.fogDensity = Mathf.Lerp(mNormalFogDensity, mRainFogDensity, mWeatherTimer);
      RenderSettings.fogColor = Color.Lerp(mNormalFogColor, mRainFogColor, mWeatherTimer);

      // A rainbow left over from mode 4 fades out alongside the incoming rain.
      if (mRainbowSprite.enabled)
      {
        col.a = Mathf.Lerp(mRainRainbowAlpha, 0.0f, mWeatherTimer);
        mRainbowSprite.color = col;
      }

      // When the fade ends, the rain object and rain loop start, and mode 2 holds until the last
      // reel stops.
      if (mWeatherTimer >= 1.0f)
      {
        mWeatherTimer = 0.0f;
        mRainBox.SetActive(true);
        PlayRainSfx();
        mWeatherMode = 2;
      }
    }

    if (mWeatherMode == 3)
    {
      // Mode 3 is entered from ReelStopped. The fog returns to clear and the rainbow fades in;
      // when that is done, the light and dust particles start emitting and mode 4 holds.
      if (!mRainbowSprite.enabled)
      {
        mRainbowSprite.enabled = true;
      }

      // rain stops
      RenderSettings.fogDensity = Mathf.Lerp(mRainFogDensity, mNormalFogDensity, mWeatherTimer);
      RenderSettings.fogColor = Color.Lerp(mRainFogColor, mNormalFogColor, mWeatherTimer);

      col.a = Mathf.Lerp(0.0f, mRainRainbowAlpha, mWeatherTimer);
      mRainbowSprite.color = col;

      if (mWeatherTimer >= 1.0f)
      {
        mWeatherTimer = 0.0f;
        mVolumeLightEffect.enableEmission = true;
        mDustEffect.enableEmission = true;
        mWeatherMode = 4;
      }
    }

    if (mWeatherMode == 5)
    {
      // Only the rainbow fades here. After a second the sprite is hidden and the weather returns
      // to mode 0.
      col.a = Mathf.Lerp(mRainRainbowAlpha, 0.0f, mWeatherTimer);
      mRainbowSprite.color = col;

      if (mWeatherTimer >= 1.0f)
      {
        mWeatherTimer = 0.0f;
        mRainbowSprite.enabled = false;
        mWeatherMode = 0;
      }
    }
  }
}
