/*
 * Scrolls one large overlay tile down over a linked reel and, when the server's overlay result
 * fills all four slots, plays a video in its place. Create builds the tile in Init, and StartSpin
 * begins drawing symbols from PhysicalReelModel's overlay sequence. Process moves the state
 * machine from WaitForSpin into Spin each time a non-blank symbol appears. StopSpin reads
 * Server.mOverlayReel to decide whether a result follows. ReelWarp turns that result into the tile
 * count at which DoSpin stops. FadeOut then either fades the tile or, for result 4, hands over to
 * DoSVideo. Both fades work through the material's _Intensity float.
 */
using UnityEngine;

public class OverlayReelSix
{
    /// <summary>
    /// Hidden and Stopped do nothing in Process. WaitForShowResult waits for ReelWarp, and
    /// ShowResult waits for FadeOut.
    /// </summary>
    enum State{ Hidden, WaitForSpin, Spin, Stopped, WaitForShowResult, ShowResult, FadingOut, InGameMovie };

    Reel mLinkedTo;
    GameObject mRoot;
    GameObject mMegaTile;
    float mTopY;
    float mBottomY;
    PhysicalReelModel.OverlayType mOverlayType;
    State mState;
    int mSymbol;
    /// <summary>
    /// Copied from the reel's maximum speed, so the tile scrolls at the reel's top rate.
    /// </summary>
    float mSpeed;
    /// <summary>
    /// Distance travelled within the current tile; each time it passes Reel.mDY it wraps and one
    /// tile step is counted.
    /// </summary>
    float mStep;
    bool mTileOn;
    /// <summary>
    /// Whole tiles moved since StartSymbol put the tile at the top.
    /// </summary>
    int mPhase;
    bool mNeed2Stop;
    /// <summary>
    /// Set by IsBlank; DoSpin stops at the first tile boundary where no tile is showing.
    /// </summary>
    bool mStopAtBlank;
    /// <summary>
    /// Tile count at which a forced result stops the spin; 0 means no result is pending.
    /// </summary>
    int mResultPhase;
    float mAlpha;
    float mTimeout;
    int mInGameMoviePhase;
    GameObject mMovieTile;
    IGMovie mIGMovie;
    float mMovieTime;
    GameObject mMovieRoot;
    float mSMTime;

    int mType;
    GameObject mSVO;
    SVideo mSVideo;

    public static OverlayReelSix Create( Reel aLinkedTo, GameObject aRoot )
    {
        OverlayReelSix o = new OverlayReelSix();

        o.mLinkedTo = aLinkedTo;
        o.mRoot = aRoot;
        o.Init();

        PhysicalReelModel.OverlayRandomize();

        return o;
    }

    public void Init()
    {
        mLinkedTo.mWarpReceiver = DGame.mInstance.gameObject;

        mMegaTile = MyTools.AddChildPrefab(mRoot, "Prefabs/MegaSymbol");
        mMegaTile.transform.localScale = new Vector3 (4.12f, 4.18f, 4f);
        mMegaTile.transform.localEulerAngles = new Vector3 (0f, 180f, 0f);

        Vector3 pos = mMegaTile.transform.localPosition;
        // The tile sits half a tile right and 1.5 tiles plus 0.07 up from the prefab origin; with
        // an mDY of 1 that is x+0.5 and y+1.57.
        pos.x += Reel.mDY/2f;
        pos.y += Reel.mDY*1.5f + 0.07f;
        mMegaTile.transform.localPosition = pos;

        mTopY = pos.y;
        mBottomY = mTopY - Reel.mDY*8f;

        mState = State.Hidden;
        mSymbol = -1;
        mSpeed = mLinkedTo.mMaxSpeed;

        SetBasePos ();
    }

    public void StartSpin()
    {
        mState = State.WaitForSpin;
        mTileOn = false;
        // Free spins draw from the Free overlay sequence, and all other spins draw from Base.
        if( DGame.mInstance.mFreeSpinCount>0 )
            mOverlayType = PhysicalReelModel.OverlayType.Free;
        else
            mOverlayType = PhysicalReelModel.OverlayType.Base;

        SetBasePos ();

        // Starting at blank means the first non-blank symbol from the model starts a tile right
        // away.
        mSymbol = PhysicalReelModel.BLANK_six;
        CheckNextSymbol ();
    }

    void SetBasePos()
    {
        Vector3 pos = mMegaTile.transform.localPosition;
        pos.y = mTopY;
        mMegaTile.transform.localPosition = pos;
        mMegaTile.SetActive( false );
    }

    public void Process()
    {
        switch( mState )
        {
            case State.WaitForSpin:
                DoWaitForSpin();
                break;
            case State.Spin:
                DoSpin();
                break;
            case State.FadingOut:
                DoFadeOut();
                break;
            case State.InGameMovie:
                DoSVideo();
                break;
        }
    }

    void DoWaitForSpin()
    {
        // At most one symbol is drawn per frame, because mStep is reduced by only one tile even
        // after a long frame.
        float step = Time.deltaTime*mSpeed;
        mStep += step;
        if( mStep>Reel.mDY )
        {
            mStep -= Reel.mDY;
            CheckNextSymbol();
        }
    }

    void DoSpin()
    {
        float step = Time.deltaTime*mSpeed;
        mStep += step;
        if( mStep>Reel.mDY )
        {
            mStep -= Reel.mDY;
            mPhase++;
            // With a forced result, the spin ends exactly when mPhase reaches mResultPhase.
            // Subtracting the overshoot means a step of 0.3 with 0.1 left over moves the tile only
            // 0.2, landing it on the boundary.
            if( mResultPhase>0 )
            {
                if( mPhase==mResultPhase )
                {
                    step -= mStep;
                    mState = State.ShowResult;
                }
            }
            else
            {
                int ns = PhysicalReelModel.OverlayGetNextSymbol( mOverlayType );
                // After 8 tiles the tile has scrolled off, so it is reset to the hidden top
                // position and the symbol is cleared to blank.
                if( (mPhase==8) && mTileOn )
                {
                    SetBasePos ();
                    mTileOn = false;
                    mSymbol = PhysicalReelModel.BLANK_six;
                }

                // A stop requested through IsBlank waits until no tile is showing.
                if( mStopAtBlank && !mTileOn )
                {
                    mStopAtBlank = false;
                    mState = State.Stopped;
                    return;
                }

                // A new non-blank symbol while blank restarts the tile at the top; StartSymbol
                // resets mPhase and mStep.
                if( (ns!=PhysicalReelModel.BLANK_six) && (mSymbol==PhysicalReelModel.BLANK_six) )
                {
                    mSymbol = ns;
                    StartSymbol();
                    return;
                }
                else if( mNeed2Stop )
                {
                    step -= mStep;
                    mState = State.Stopped;
                }
            }
        }

        if( mTileOn )
        {
            Vector3 pos = mMegaTile.transform.localPosition;
            pos.y -= step;
            mMegaTile.transform.localPosition = pos;
        }
    }

    void CheckNextSymbol()
    {
        // Before a symbol is known, a blank current symbol is adopted. Otherwise the model is
        // advanced once and mSymbol stays negative, so the next call checks again.
        if( mSymbol<0 )
        {
            if( PhysicalReelModel.OverlayGetSymbol(mOverlayType)==PhysicalReelModel.BLANK_six )
            {
                mSymbol = PhysicalReelModel.BLANK_six;
            }
            else
            {
                PhysicalReelModel.OverlayGetNextSymbol(mOverlayType);
            }
        }
        else if( mSymbol==PhysicalReelModel.BLANK_six )
        {
            int ns = PhysicalReelModel.OverlayGetNextSymbol(mOverlayType);
            if( ns!=PhysicalReelModel.BLANK_six )
            {
                mSymbol = ns;
                StartSymbol();
            }
        }
    }

    void StartSymbol()
    {
        // This resets all counters for a fresh pass from the top. Any symbol other than J1, J2 or
        // J3 shows the Mega_Wild texture.
        mState = State.Spin;

        SetBasePos ();

        mPhase = 0;
        mStep = 0f;
        mNeed2Stop = false;
        mStopAtBlank = false;
        mTileOn = true;
        mResultPhase = 0;

        mMegaTile.SetActive( true );

        string name = null;
        if (mSymbol == PhysicalReelModel.J1_six) {
            name = "Mega_Claw";
            Sfx.PlaySfx ("MegaWhoosh1");
		} else if (mSymbol == PhysicalReelModel.J3_six) {
            name = "Mega_DragonEye";
            Sfx.PlaySfx ("MegaWhoosh2");
		} else if (mSymbol == PhysicalReelModel.J2_six) {
            name = "Mega_Eggs";
            Sfx.PlaySfx ("MegaWhoosh3");
		} else {
			name = "Mega_Wild";
            Sfx.PlaySfx ("MegaWhoosh4");
		}

		Texture2D tile = MyTools.GetResource(name,typeof(Texture2D)) as Texture2D;
		mMegaTile.GetComponent<Renderer>().material.mainTexture = tile;
    }

    public void StopSpin()
    {
        // The result symbol is the first non-blank of the four server slots. If all are blank the
        // tile is hidden at once and no result is shown.
        mSymbol = -1;
        for (int i = 0; i < 4; ++i) {
            if (Server.mOverlayReel [i] != PhysicalReelModel.BLANK_six) {
                mSymbol = Server.mOverlayReel [i];
                break;
            }
        }

        if (mSymbol >= 0) {
            mState = State.WaitForShowResult;
            if (mSymbol == PhysicalReelModel.J1_six || mSymbol == PhysicalReelModel.J2_six) {
                Sfx.PlaySfx ("MegaActivate1");
            } else {
                Sfx.PlaySfx ("MegaActivate2");
            }
        } else {
            mState = State.Hidden;
        }
    }

    public bool IsBlank()
    {
        // Calling this also asks DoSpin to stop at the next blank, so it is not a pure query.
        mStopAtBlank = true;
        return ( !mTileOn );
    }

    public void ReelWarp( int aTileNdx )
    {
        // This reacts only to tile indices of 100 or more while a result is awaited.
        if( aTileNdx>=100 && mState==State.WaitForShowResult )
        {
            int resultPhase = 0;

            // If slot 0 is filled, the length of the filled run from slot 0 gives 1–4; for example
            // filled, filled, blank gives 2, and all four filled gives 4. If slot 0 is blank, the
            // first filled slot k among 1–3 gives 4+k. All blank gives 8, which the next check
            // rejects.
            if( Server.mOverlayReel[0] == PhysicalReelModel.BLANK_six ) {
				if( Server.mOverlayReel[1] == PhysicalReelModel.BLANK_six ) {
					if( Server.mOverlayReel[2] == PhysicalReelModel.BLANK_six ) {
						if( Server.mOverlayReel[3] == PhysicalReelModel.BLANK_six ) {
							resultPhase = 8;
						} else {
							resultPhase = 7;
						}
					} else {
						resultPhase = 6;
					}
				} else {
					resultPhase = 5;
				} 
			} else if( Server.mOverlayReel[1] == PhysicalReelModel.BLANK_six ) {
				resultPhase = 1;
			} else if( Server.mOverlayReel[2] == PhysicalReelModel.BLANK_six ) {
				resultPhase = 2;
			} else if( Server.mOverlayReel[3] == PhysicalReelModel.BLANK_six ) {
				resultPhase = 3;
			} else {
				resultPhase = 4;
			}

            if( resultPhase>0 && resultPhase<8 )
            {
                // A tile is forced onto the reel even mid-blank, the reels are kept spinning, and
                // blur is turned off on reels 1 to 4 while the result scrolls in.
                StartSymbol();// force a symbol
                mResultPhase = resultPhase;
                DGame.mInstance.ForceSpiningReels();
                for( int i=1; i<5; ++i )
                {
                    DGame.mInstance.mReels[i].mEnableBlur = false;
                    DGame.mInstance.mReels[i].UpdateBlur();
                }
            }
        }
    }

    public int GetResultPhase()
    {
        return mResultPhase;
    }

    public bool IsPlayingMovie()
    {
        return ( mState==State.InGameMovie );
    }

    public void FadeOut(bool aWon)
    {
        // This acts only once the result has landed. A full four-slot result (phase 4) plays the
        // video; any other result just fades.
        if( mState == State.ShowResult )
        {
            mAlpha = 1f;
            if( mResultPhase==4 )
            {
                mState = State.InGameMovie;
                mInGameMoviePhase = 0;
                DGame.mInstance.mBottomGUI.SetHudState( BottomGui.SpinState.MiniGame );
            }
            else
            {
                mState = State.FadingOut;
            }
        }
    }

    public bool IsFadedOut()
    {
        if( mState == State.Hidden )
            return true;
        return false;
    }

    void DoFadeOut()
    {
        // Alpha drops by 2 per second, so the fade takes 0.5 seconds before the tile resets and
        // the state becomes Hidden.
        mAlpha -= Time.deltaTime*2f;
        if( mAlpha<=0f )
        {
            SetBasePos();
            mAlpha = 1f;
            mState = State.Hidden;
        }
        SetAlpha();
    }

    void SetAlpha()
    {
        mMegaTile.GetComponent<Renderer>().material.SetFloat("_Intensity", mAlpha);
    }

    void DoSVideo()
    {
        switch( mInGameMoviePhase )
        {
            case 0:
                //prefab
                string prefab = "Prefabs/SVideoRenderer";

                // The frame path prefix and frame size are chosen by symbol, with the wild movie
                // as the fallback; mType picks the matching sound below.
                string path = "SVideo/";
                int w, h;
                if( mSymbol == PhysicalReelModel.J1_six )
                {
                    path += "MovieA/symbol_c__";
                    w = 100; h = 50;
                    mType = 1;
                }
                else if( mSymbol == PhysicalReelModel.J2_six )
                {
                    path += "MovieB/egg_";
                    w = 100; h = 100;
                    mType = 2;
                }
                else if( mSymbol == PhysicalReelModel.J3_six )
                {
                    path += "MovieC/dragon_eye_";
                    w = 100; h = 38;
                    mType = 3;
                }
                else
                {
                    path += "MovieD/wild_";
                    w = 100; h = 43;
                    mType = 4;
                }

                GameObject obj = MyTools.FindObjectReq( DragonGame.mInstance.gameObject, "ReelRootPrefabSix");
                mSVO = MyTools.AddChildPrefab( obj, prefab, 9, true );
                mSVideo = SVideo.Create( mSVO, mSVO, path, w, h, 15, false );

                // The video object is placed at the tile's world position, at twice its scale and
                // with no rotation.
                mSVO.transform.position = mMegaTile.transform.position;
                mSVO.transform.localScale = mMegaTile.transform.localScale*2f;
                mSVO.transform.eulerAngles = Vector3.zero;
                mInGameMoviePhase++;

                mSMTime = 0f;
                if( mType==1 ) {
                    Sfx.PlaySfx("Mega_Hand");
                } else if( mType==2 ) {
                    Sfx.PlaySfx("Mega_Egg");
                } else if( mType==3 ) {
                    Sfx.PlaySfx("Mega_Eye");
                } else {
                    Sfx.PlaySfx("Mega_Wild");
                }

                break;

            case 1:
                // The tile fades out over 0.5 seconds while the video plays, and is then
                // deactivated.
                mAlpha -= Time.deltaTime*2f;
                if( mAlpha<=0f ) {
                    mAlpha = 0f;
                    mInGameMoviePhase++;
                    mMegaTile.SetActive( false );
                    mTimeout = 0f;
                }
                mMegaTile.GetComponent<Renderer>().material.SetFloat("_Intensity", mAlpha);
                break;

            case 2:
                // The next step waits until the video reports it stopped, or until 8 seconds have
                // passed.
                if( mSVideo.mStopped || mTimeout>8f ) {
                    mInGameMoviePhase++;
                    mAlpha = 1f;
                } else {
                    mTimeout += Time.deltaTime;
                }
                break;

            case 3:
                // The video fades out over about 0.67 seconds.
                mAlpha -= Time.deltaTime*1.5f;
                if( mAlpha<=0f ) {
                    mAlpha = 0f;
                    mInGameMoviePhase++;
                }
                mSVO.GetComponent<Renderer>().material.SetFloat("_Intensity", mAlpha);
                break;

            case 4:
                // After a further 0.1 seconds the tile alpha is restored and the tile reset. The
                // HUD returns to normal, and the video object is destroyed.
                mSMTime += Time.deltaTime;
                if( mSMTime>0.1f ) {
                    mSVO.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);
                    mInGameMoviePhase++;
                    mAlpha = 1f;
                    SetAlpha();
                    SetBasePos();
                    mState = State.Hidden;
                    DGame.mInstance.mBottomGUI.SetHudState(BottomGui.SpinState.Normal);
                    GameObject.Destroy( mSVO );
                }
                break;
        }
    }

    void DoInGameMovie()
    {
        switch( mInGameMoviePhase )
        {
            case 0:
                mMovieTile = MyTools.AddChildPrefab(mRoot, "Prefabs/MegaSymbol");
                mMovieTile.transform.localPosition = mMegaTile.transform.localPosition;
                mMovieTile.transform.localScale = mMegaTile.transform.localScale;
                mMovieTile.transform.localEulerAngles = mMegaTile.transform.localEulerAngles;
                mMovieTile.GetComponent<Renderer>().material.renderQueue = 3900;// kell hogy le legyen takarva az alap reel, de nem kell hogy a center legyen rajta

                mMovieRoot = null;
                if( mSymbol == PhysicalReelModel.J1_six )
                {
                    if( DragonGame.mInstance.InGameMovies.Count>0 ) {
                        mMovieRoot = DragonGame.mInstance.InGameMovies[0];
                    }
                }
                else if( mSymbol == PhysicalReelModel.J2_six )
                {
                    if( DragonGame.mInstance.InGameMovies.Count>1 ) {
                        mMovieRoot = DragonGame.mInstance.InGameMovies[1];
                    }
                }
                else if( mSymbol == PhysicalReelModel.J3_six )
                {
                    if( DragonGame.mInstance.InGameMovies.Count>2 ) {
                        mMovieRoot = DragonGame.mInstance.InGameMovies[2];
                    }
                }
                else if( mSymbol == PhysicalReelModel.WI_six )
                {
                    if( DragonGame.mInstance.InGameMovies.Count>3 ) {
                        mMovieRoot = DragonGame.mInstance.InGameMovies[3];
                    }
                }

                if( mMovieRoot != null )
                {
                    mMovieRoot.SetActive(true);

                    GameObject obj = MyTools.FindObjectReq( mMovieRoot,"Camera");
                    Camera cam = obj.GetComponent<Camera>();

                    mMovieTile.GetComponent<Renderer>().material.mainTexture = cam.targetTexture;
                    mIGMovie = obj.GetComponent<IGMovie>();
                    mMovieTime = 0f;
                    mInGameMoviePhase++;
                    DGame.mInstance.SetCenterIntensity( 0f );
                }
                else
                {
                    SetBasePos();
                    mState = State.Hidden;
                    GameObject.Destroy(mMovieTile);
                }
                break;

            case 1:
                mAlpha -= Time.deltaTime*2f;
                if( mAlpha<=0f ) {
                    mAlpha = 0f;
                    mInGameMoviePhase++;
                    mIGMovie.StartMovie();
                    mMegaTile.SetActive( false );
                }
                mMegaTile.GetComponent<Renderer>().material.SetFloat("_Intensity", mAlpha);
                break;

            case 2:
                mMovieTime += Time.deltaTime;
                if( mMovieTime>=mIGMovie.Duration ){
                    mInGameMoviePhase++;
                    mIGMovie.StopMovie();
                    DGame.mInstance.SetCenterIntensity( 1f );
                }
                break;

            case 3:
                mAlpha += Time.deltaTime*2f;
                if( mAlpha>=1f ) {
                    mAlpha = 1f;
                    mInGameMoviePhase++;
                    SetAlpha();
                    SetBasePos();
                    mState = State.Hidden;
                    GameObject.Destroy( mMovieTile );
                     mMovieRoot.SetActive(false);
                }
                else
                {
                    mMovieTile.GetComponent<Renderer>().material.SetFloat("_Intensity", 1f-mAlpha);
                }
                break;
        }
    }
}
