/*
 * Runs the pastry-themed slot game on top of DGame. Awake registers sounds, the scatter effect and
 * the slot zoom. Update advances several small phase machines each frame. The base-class overrides
 * (DoAnimatePayLine, DoIsAnimatingPayLine, ReelStopped, PrepareFreeSpin, DoneFreeSpin, StartBonus)
 * only set mState or a phase counter, and Update then carries that state forward. Free-spin entry
 * and exit each run three steps: open a popup and tween the camera, wait until PopUpEnd clears
 * mDialogOn, then wait out the rest of one second before releasing controls. The bonus mini-game
 * moves forward when SplineMoverAtEnd, MiniGameEndAndCameraStartBack and SplineMoverAtHome set
 * mMiniGamePhase. A win event arms mGoKeziLeanyka's win animation at most once per spin.
 */
using UnityEngine;

public class PastryKingGame : DGame
{
    enum State{ NOP, PLEffect, MiniGameA, BigWin };
    /// <summary>
    /// Static reference to the live game; Awake sets it and OnDestroy clears it.
    /// </summary>
    public	static					PastryKingGame	mInstance			        = null;
    public	GameObject	            mGoSzakacsBacsika;
    /// <summary>
    /// Awake hides it; DoPrepareFreeSpinPhase shows it juggling, and the end-of-free-spin sequence
    /// hides it again once its popup closes.
    /// </summary>
    public	GameObject	            mGoKeziLeanyka;
    //
    State					        mState;
    float							mAnimCnt;
    int								mPLAnimPhase;
    int								mPLAPayLine;
    int								mPLACount;
    int								mSpinHandler;
    float							mSpinTime;
    int								mSpinPhase;
    /// <summary>
    /// Symbol effects still running on the current payline; it goes up by one per effect started
    /// and down by one in MyEffectDoneCallback.
    /// </summary>
    int								mPLEffectCnt;
    /// <summary>
    /// Set when a free-spin popup opens and cleared by PopUpEnd for any id except 77; the free-spin
    /// phases wait on it.
    /// </summary>
    bool                            mDialogOn;
    float							mCnt;
    int								mMiniGamePhase;
    float							mMiniGameTime;
    int								mMiniGameDummy;
    /// <summary>
    /// 0 idle, 1 open popup and move camera, 2 wait for the popup to close, 3 wait out one second;
    /// mEndFreeSpinPhase uses the same steps.
    /// </summary>
    int                             mPrepareFreeSpinPhase;
    int                             mEndFreeSpinPhase;
    //
    Vector3                         mCameraStartPos;
    Vector3                         mSlotMachineStartPos;
    //
    int                             mGoKeziLeanykaPhase;
    /// <summary>
    /// 0 armed, 1 requested by OnWinEvent, 2 consumed by Update; reset to 0 when the last reel
    /// stops, so each spin can fire it once.
    /// </summary>
    int                             mGoKeziLeanykaTrigger;

    void OnDestroy()
    {
        mInstance = null;
        GameDestroy();
    }

    void Awake()
    {
        mInstance = this;

        mGameID = "pastryking";
        mAtlas = GetUIAtlas("Atlases/SM_pastry_Anims");
        base.Awake();

        LoadBaseSfx();
        Sfx.CreateSfxPlayer("sfx/pastryking/");

        Sfx.AddSfx("SpinStart","tarcsaforgas normal 02 eleje",true,false,false);
        Sfx.AddSfx("SpinStop","tarcsaforgas normal 02 vege",true,false,false);
        Sfx.AddSfx("Spin","tarcsaforgas normal 02",true,true,false);
        Sfx.AddSfx("Music","masterx",true,true,true);
        Sfx.AddSfx("Win2","win2",true,false,false);
        Sfx.AddSfx("Win3","win3",true,false,false);
        Sfx.AddSfx("Win4","win4",true,false,false);
        Sfx.AddSfx("Win5","win5",true,false,false);
        Sfx.AddSfx("Drop","drop",true,false,false);
        Sfx.AddSfx("Crackle","crackle",true,false,false);
        Sfx.AddSfx("Ovation","drops",true,false,false);
        Sfx.AddSfx("Bigwin","pastryBigwin",true,false,false);
        Sfx.AddSfx("BoxOpen","CakeOffBox",true,false,false);

        LocalServer.mSymbols[3].mHoldLastFrame = true;// alma, legyen ez az utolso resz

        // scatter
        AddEffect2Symbol(9,0,"NegyzetEffekt_PastryScatter",new Vector3(0f,0.5f,0f));

        mSpinPhase = 0;
        mPLEffectCnt = 0;
        mDialogOn = false;
        mPrepareFreeSpinPhase = 0;
        mEndFreeSpinPhase = 0;
        mGoKeziLeanyka.SetActive(false);

		Vector3 pos1 = new Vector3( 33.95f, 6.55f, -24.5f );
		Vector3 pos2 = new Vector3( 38.33f, 7.33f, -18f );

        // Pushes the zoom target's z by 8 per unit of camera aspect above 1.333752; at an aspect
        // of 1.778 z grows by about 0.444*8 ≈ 3.55.
        pos2.z += (DGame.GetMyMainCamera().aspect - 1.333752f)*8f;

        // The zoom offset is the difference between the two positions, so only their relative
        // placement matters.
        SlotZoom.Setup( pos2-pos1, 2f );   // mivel nem nagyítunk, de valahogy mégis kell

        mGoKeziLeanykaPhase = -1;
        mGoKeziLeanykaTrigger = 0;        
    }

    void Start()
    {
        base.Start();

        mState = State.NOP;
        Sfx.PlaySfx("Music");

        // Read after base.Start so it holds the camera's resting spot before any free-spin tween
        // moves it.
        mCameraStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
        mSlotMachineStartPos = gameObject.transform.localPosition;
    }

    void OnDisable()
    {
        // Unregisters every sound added from this folder in Awake.
        Sfx.RemoveAllSfxByPath("sfx/pastryking/");
    }

    void Update()
    {
        base.Update();

        if( mPrepareFreeSpinPhase>0 ) {
            DoPrepareFreeSpinPhase();
        }
        if( mEndFreeSpinPhase>0 ) {
            DoEndFreeSpinPhase();
        }

        // The character only reacts while active. A pending trigger starts the effect prefab and
        // the win clip, and advancing the trigger to 2 stops the same spin from replaying it.
        if( mGoKeziLeanyka.activeSelf )
        {
            if( mGoKeziLeanykaPhase == 0 )
            {
                if( mGoKeziLeanykaTrigger==1 )
                {
                    GameObject resourceObject = MyTools.AddChildPrefab(mGoKeziLeanyka, "SzakacsNeni/SzakacsNeni_SpinWinEffect");
                    // The spawned effect removes itself after 5 seconds.
                    GameObject.Destroy(resourceObject, 5);

                    mGoKeziLeanyka.GetComponent<Animation>().CrossFade("win",0.4f);
                    mGoKeziLeanykaTrigger++;
                    mGoKeziLeanykaPhase++;
                }
            }
            else if( mGoKeziLeanykaPhase == 1 )
            {
                // When the win clip ends, return to juggling; phase 0 waits for the next trigger
                // of value 1.
                if( !mGoKeziLeanyka.GetComponent<Animation>().isPlaying )
                {
                    mGoKeziLeanyka.GetComponent<Animation>().CrossFade("juggle",0.4f);
                    mGoKeziLeanykaPhase = 0;
                }
            }
        }

        switch( mState )
        {
		case State.MiniGameA:
            DoMiniGameA();
			break;
        }

        // The looping spin sound starts 0.5 seconds after ReelStartSound, and its handle is kept
        // so ReelStopped can stop it.
        if( mSpinPhase>0 )
        {
            mSpinTime += Time.deltaTime;
            if( mSpinTime>=0.5f )
            {
                mSpinHandler = Sfx.PlaySfx("Spin");
                mSpinPhase = 0;
            }
        }
    }


    public void BigWinEnd()
    {
        mState = State.NOP;
        EndBigWin();
    }

    public override void PlayScatterSfx( int aSymbol )
    {
        if( aSymbol == 9 )
        {
            Sfx.PlaySfx("Crackle");
        }
        else if( aSymbol == 10 || aSymbol == 11 )
        {
            Sfx.PlaySfx("Ovation");
        }
    }

    public override void DoAnimatePayLine( int aPayLine, int aCount, Wining aWin, bool aMore )
    {
        // The big win takes over: paylines are hidden, and mState stays BigWin until BigWinEnd
        // runs.
        if( IsBigWin() && mNeedBigWin )
        {
            Debug.Log( "------     Big    Win     -----------" );
            mNeedBigWin = false;
            mState = State.BigWin;
            mPayLineMan.HideAll();
            StartBigWin();
            PastryBigWin.mInstance.BigWinStart( gameObject, (int)mAllWin );
            Sfx.PlaySfx("Win5");
        }
        else 
        {
            // For effect symbols, one effect is started per matching or wild position. The state
            // stays PLEffect until every callback has fired.
            if( IsSymbolEffect(aWin.mSymbol) ) {
                PlayWinAnimOnPayLine( aPayLine, aCount, aWin.mDirection );
                mState = State.PLEffect;
                mPLEffectCnt = 0;
                // For a 4-long win of symbol 5 laid out 5, wild, 5, 7, three effects start with
                // delays 0, 0.1 and 0.2 seconds, and mPLEffectCnt becomes 3.
                for( int i=0; i<aWin.mCount; ++i ) {
                    int symbol = GetWinSymbol( aWin.mPayline, i );
                    if( symbol == aWin.mSymbol ) { // it is neccessary
                        mPLEffectCnt++;
                        PlaySymbolEffect( aWin.mSymbol, aWin.mPayline, i, new EffectDoneCallback(MyEffectDoneCallback), i*0.1f );
                    }
                    else if( symbol == LocalServer.GetWildIndex() )
                    {
                        mPLEffectCnt++;
                        PlaySymbolEffect( LocalServer.GetWildIndex(), aWin.mPayline, i, new EffectDoneCallback(MyEffectDoneCallback), i*0.1f );
                    }
                }
            }
            else
            {
                PlayWinAnimOnPayLine( aPayLine, aCount, aWin.mDirection );
				int wildCount;

				// A zero-value win skips the wild count, so no compound overlay is made for it.
				if( aWin.mWin>0 ) {
		            wildCount = GetWildCountInPayline( aPayLine, aCount );
				} else {
					wildCount = 0;
				}

                // Only mixed lines get the wild overlay, compounded with the payline's non-wild
                // symbol. An all-wild line, where wildCount equals aCount, gets none.
                if( wildCount>0 && wildCount<aCount )
                {
                    int ns = GetNoWildInPayline(aPayLine,aCount);
                    CompoundIt( aPayLine, aCount, 8,"symbol_wild", LocalServer.mSymbols[ns].mId, "symbol_wild_mask_p" );
                }
                
            }

            // The win sound plays once, on the last reported line. Symbol 1 lines of up to 3 play
            // Drop; otherwise the name is built from the count, so aCount 4 plays Win4.
            if( !aMore )
            {
                int ws = GetWinSymbol( aPayLine, 0 );
                if( ( aCount<=3 ) && ( ws==1 ) ) {
                    Sfx.PlaySfx("Drop");
                }else {
                    Sfx.PlaySfx("Win" + aCount);
                }
            }
        }
		
    }

    public void MyEffectDoneCallback( int aSymbol, int aPayLine, int aNdx )
    {
        mPLEffectCnt--;
    }
    
    /// <summary>
    /// The base class polls this. It reports busy during a big win or while symbol effects remain;
    /// otherwise it mirrors the tile animation and drops the compound overlays once that animation
    /// ends.
    /// </summary>
    public override bool DoIsAnimatingPayLine(int aPayLine, int aCount)
	{
        if( mState == State.BigWin ) {
            return true;
        }
        if( mState == State.PLEffect ) {
            // Back to NOP once every effect is done, so later polls fall through to the tile
            // check.
            if( mPLEffectCnt<=0 ) {
                mState = State.NOP;
                return false;
            }
            return true;
        }
        bool animating = IsPlayingTileAnim( aPayLine, aCount );
        if( !animating ) {
            RemoveAllCompound();
        }
		return animating;
	}
    
    public override void ReelStartSound()
    {
        if( mFreeSpinCount>0 )// free spin
        {
        }
        Sfx.PlaySfx("SpinStart");
        mSpinTime = 0f;
        // Update counts mSpinTime up from here to start the looping sound.
        mSpinPhase = 1;
    }
    
    public override void ReelStopped( int aReelIndex )
	{
		base.ReelStopped(aReelIndex);
        // Scatter symbols 9, 10 and 11 are checked on every reel stop; these are the same ids
        // PlayScatterSfx handles.
        CheckScatterStopped( aReelIndex, 9 );
        CheckScatterStopped( aReelIndex, 10 );
        CheckScatterStopped( aReelIndex, 11 );

        // On the last reel: stop the spin loop and rearm the character trigger for the next spin.
        if( aReelIndex==mReels.Count-1 )
        {
            Sfx.StopSfx(mSpinHandler);
            mGoKeziLeanykaTrigger = 0;
        }
        Sfx.PlaySfx("SpinStop");
	}
    
    public override void PrepareFreeSpin()
    {
        mPrepareFreeSpinPhase = 1;
        base.PrepareFreeSpin();
    }

    public override void DoneFreeSpin()
    {
        base.DoneFreeSpin();
        // The spin button stays ignored until DoEndFreeSpinPhase reaches its final step.
        mIgnoreSpinButton = true;
        mEndFreeSpinPhase = 1;
    }

    public override void StartBonus()
    {
        base.StartBonus();
        BottomGui.mInstance.SetSpinCanvasPosition(true);
        mState = State.MiniGameA;
        // The bonus goes through phases 1 (camera travelling), 3 (SplineMoverAtEnd), 4
        // (MiniGameEndAndCameraStartBack), 5 (returning), 6 (SplineMoverAtHome) and 7 (done).
        mMiniGamePhase = 1;
        mMiniGameTime = 0f;

        SplineMover sm = DGame.GetMyMainCamera().GetComponent<SplineMover>();
        sm.SetBegining( DGame.GetMyMainCamera().gameObject.transform.position );
        // The camera moves along its spline to the end in 1 second, starting from its current
        // world position.
        sm.GoEnd( gameObject, 1f );

        mBottomGUI.SetHudState(BottomGui.SpinState.MiniGame);
        mPayLineMan.Hide();
        PastryBonusGameMan.mInstance.MiniGamePreInit();
    }

    public void SplineMoverAtEnd()
    {
        mMiniGamePhase = 3;
        PastryBonusGameMan.mInstance.MiniGameInit();
    }

    public void SplineMoverAtHome()
    {
        mMiniGamePhase = 6;
    }

    public void MiniGameEndAndCameraStartBack()
    {
        mMiniGamePhase = 4;
    }
    

    void DoMiniGameA()
    {
        // Only phases 4 and 6 do work. Each one advances to a phase that idles until the next
        // callback, and 7 is final.
        switch( mMiniGamePhase )
        {
        case 4: // visszautazik a kamera a helyén

            SplineMover sm = DGame.GetMyMainCamera().GetComponent<SplineMover>();
            sm.GoHome( gameObject, 0.7f );

            mMiniGamePhase++;
            break;

        case 6:

            PastryBonusGameMan.mInstance.MiniGameEnd();
        
            BottomGui.mInstance.SetSpinCanvasPosition(false);
            // mState goes back to NOP here, so Update stops calling this method.
            EndBonus();
            mState = State.NOP;
            mMiniGamePhase++;
            break;
        }
    }

    void DoPrepareFreeSpinPhase()
    {
        if( mPrepareFreeSpinPhase==1 )
        {
            mDialogOn = true;
            InGameGui.PopUpTableActivate( InGameGui.PopUpState.PastryFreeSpinStart, ""+GetFreeSpinWon(), gameObject, 10 );
            mPrepareFreeSpinPhase++;
            mCnt = 0f;

            // Only x changes. With excess = aspect − 1.33333343, w = excess*2.25 and newX = 42.7 +
            // 4.3*w. At aspect 1.333 this gives 42.7; at 1.778, w ≈ 1.0 and newX ≈ 47.0.
            Vector3 oldPos = DGame.GetMyMainCamera().transform.localPosition;
            float z = 2.2500002f;
            float w = ( ((float)Screen.width/(float)Screen.height)-(1.33333343f) ) * z;
            float x = -4.299999f;

            float newX = 42.7f - x*w;

            oldPos.x = newX;
            
            iTween.MoveTo (DGame.GetMyMainCamera().gameObject, iTween.Hash (
                "x", oldPos.x,
                "y", oldPos.y,
                "z", oldPos.z,
                "time", 1.0f,
                "easetype", iTween.EaseType.easeInOutSine,
                "islocal", true
            )); 
            
            mGoKeziLeanyka.SetActive(true);
            mGoKeziLeanyka.GetComponent<Animation>().Play("juggle");
            // Phase 0 with trigger 0 lets the first winning free spin play the win clip.
            mGoKeziLeanykaPhase = 0;
            mGoKeziLeanykaTrigger = 0;
        }
        else if( mPrepareFreeSpinPhase==2 )
        {
            mCnt += Time.deltaTime;
            // PopUpEnd clears mDialogOn when the free-spin popup closes.
            if( !mDialogOn )
            {
                mGoSzakacsBacsika.SetActive(false);
                mIgnoreSpinButton = false;
                mPrepareFreeSpinPhase++;
                BottomGui.FreeSpinButtonBlinkStart( );
            }
        }
        else if( mPrepareFreeSpinPhase==3 )
        {
            mCnt += Time.deltaTime;
            // mCnt keeps counting from the popup's opening through phase 2. If the popup stayed
            // open longer than a second, this step ends on its first frame.
            if( mCnt>1f )
            {
                mPrepareFreeSpinPhase = 0;
                BottomGui.mInstance.SetSpinCanvasPosition( false );
            }
        }
    }
    
    void DoEndFreeSpinPhase()
    {
        if( mEndFreeSpinPhase==1 )
        {
            mDialogOn = true;
            // The popup shows the amount won during free spins as text.
            InGameGui.PopUpTableActivate( InGameGui.PopUpState.PastryFreeSpinEnd, ""+mFreeSpinWon, gameObject, 1 );
            mEndFreeSpinPhase++;
            mCnt = 0f;

            mGoSzakacsBacsika.SetActive(true);
            iTween.MoveTo (DGame.GetMyMainCamera().gameObject, iTween.Hash (
                "x", mCameraStartPos.x,
                "y", mCameraStartPos.y,
                "z", mCameraStartPos.z,
                "time", 1.0f,
                "easetype", iTween.EaseType.easeInOutSine,
                "islocal", true
            ));   
        }
        else if( mEndFreeSpinPhase==2 )
        {
            mCnt += Time.deltaTime;
            if( !mDialogOn )
            {
                mEndFreeSpinPhase ++;
                // The free-spin winnings are added only after the player closes the popup.
                AddFreeSpinWon();
                mGoKeziLeanyka.SetActive(false);
            }
        }
        else if( mEndFreeSpinPhase==3 )
        {
            mCnt += Time.deltaTime;
            if( mCnt>1f )
            {
                mEndFreeSpinPhase = 0;
                BottomGui.mInstance.SetSpinCanvasPosition( false );
                mIgnoreSpinButton = false;
                // Controls are restored before EndFreeSpin hands control back to the base game.
                EndFreeSpin();
            }
        }
    }

    public void PopUpEnd( int aId )
    {
        // Id 77 closes the jackpot dialog. Every other id releases the free-spin phases that wait
        // on mDialogOn.
        if( aId==77 )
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
        // This arms the character only from 0; later wins in the same spin are ignored until
        // ReelStopped resets the trigger.
        if( mGoKeziLeanykaTrigger==0 )
        {
            mGoKeziLeanykaTrigger++;
        }
    }

}
