/*
 * Builds and drives the payline overlay. Init picks the line count. InitSegments puts each line
 * number into one of three bands and gives it a spread-out offset, and Order ranks the lines top
 * to bottom. Each child object named LineNN then gets a PayLine component with per-game colours
 * and, if configured, a path effect. Update runs a small state machine: ShowActives flashes the
 * first lines for a set time, and ShowWin shows all winning lines for two seconds, then either
 * stops or cycles through them one at a time, waiting on DGame's payline animation. Init must run
 * before any show or hide call, because those calls use the lists Init builds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PayLineMan : MonoBehaviour 
{
	/// <summary>
	/// Passed to every PayLine's Init and cleared when this component is destroyed.
	/// </summary>
	public static GameObject mRoot = null;

	/// <summary>
	/// Static, so each Init overwrites it for every instance: 40 for "dragon", 30 otherwise.
	/// </summary>
	public static int mPayLineCount = 30;

	/// <summary>
	/// Three bands, each holding 1-based line numbers. The position of a number inside its band
	/// decides its offset.
	/// </summary>
	List<int>[] mSegments = null;
	Vector3[] mRoomyPos = null;
	Vector3[] mSortPos = null;
	/// <summary>
	/// Lines sorted by descending sort height. A line's position in this array is its rank from the
	/// top.
	/// </summary>
	PLOrder[] mPLOrder = null;
	List<PayLine> mPayLines = null;
	float mShowTime = 0;
	float mRotTime = 0;
	float mPulseTime = 0;
	/// <summary>
	/// Static countdown for re-showing line indices. It only runs while the value is positive.
	/// </summary>
	public static float mIndexHiddenTime = 0.0f;
    public string mTrailPrefabName = "";

    string mShowSfx = null;

	const float mBaseAlpha = 0.6f;

	ShowState mShowState = ShowState.None;
	int mRotateCount = 0;
	int mRotateNdx = 0;
	List<Wining> mWinnings = null;
    bool mShowAllWinOnly = false;

	/// <summary>
	/// The payline and count shown by the current rotation step, which Update uses to ask DGame
	/// whether that line is still animating.
	/// </summary>
	int mWinRotPayline = 0;
	int mWinRotCount = 0;

	Color mSpaPaylineColor	  = new Color( 1f, 238f/ 255, 0f, 1f );
	Color mSpaLightPaylineColor = new Color( 1f, 0	,0 ,1f );

	void OnDestroy()
	{
		mRoot = null;
	}

	void Awake()
	{
		// Sound stays off until SetShowSfx gives a name.
		mShowSfx = null;
	}
	

	public void Init() 
	{
		// The count must be set before InitSegments and Order, because both size their arrays from
		// it.
		if( DGame.mGameID == "dragon" )
			mPayLineCount = 40;
		else
			mPayLineCount = 30;

		InitSegments();
		Order();

		mPayLines = new List<PayLine>();
		mShowTime = 0;
		mIndexHiddenTime = 0;
		
		// Line numbers run from 1, so "Line" plus i in D2 format gives names like Line01 to
		// Line30. Arrays here are indexed with i - 1.
		for( int i = 1; i <= mPayLineCount; ++i )
		{
			string name = "Line" + i.ToString( "D2" );
			GameObject obj = MyTools.FindObjectReq( gameObject, name );
			// When no matching child is found, that line number gets no PayLine and no list entry.
			if ( obj != null )
			{
				PayLine pl = obj.AddComponent<PayLine>();
				pl.mNdx = i;
				pl.mEffectSyle = false;

				if ( DGame.mGameID == "amazonia" )
				{
					if ( DGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}
					
					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 170f/ 255, 150f/ 255, 0/ 255, 1f );
				}
				else if ( DGame.mGameID == "cats" )
				{
					if ( DGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ 255, 204f/ 255, 25f/ 255, 1f );
				}
				else if ( DGame.mGameID == "neon" )
				{
					if ( DGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					float max= 30;
					pl.mColor = new Color( 245f/ max, 245f/ max, 245f/ max, 1f );
					pl.mFadeColor = pl.mColor;
				}
				else if ( DGame.mGameID == "treasure" )
				{
					if ( DGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					float max= 30;
					pl.mColor = new Color( 205f/ max, 255f/ max, 0f/ max, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ max, 204f/ max, 25f/ max, 1f );
				}
				else if ( DGame.mGameID == "pastryking" )
				{
					if ( PastryKingGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ 255, 204f/ 255, 25f/ 255, 1f );
				}
				else if ( DGame.mGameID == "coctail" )
				{
					if ( DGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ 255, 204f/ 255, 25f/ 255, 1f );
				}
				else if ( DGame.mGameID == "easter" )
				{
					if ( EasterGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ 255, 204f/ 255, 25f/ 255, 1f );
				}
				else if ( DGame.mGameID == "irish" )
				{
					if ( IrishGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ 255, 204f/ 255, 25f/ 255, 1f );
				}
				else if ( DGame.mGameID == "hansel" )
				{
					if ( HanselGame.mInstance.PaylineEffect.Length > 0 )
					{
						pl.mEffectSyle = true;
						pl.mActivatedByEffect = 0;
					}

					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 229f/ 255, 204f/ 255, 25f/ 255, 1f );
				}
				else if ( DGame.mGameID == "spa" )
				{
					pl.mOnlyTrail = true;
					pl.mPaylineTrailSpeed = 1.0f;
                    pl.mTrailPrefabName = this.mTrailPrefabName;
					// The later assignment wins, so spa lines get a trail speed of 20.
					pl.mPaylineTrailSpeed = 20;
					// Spa colours come from the line's rank in the top-to-bottom order, not from
					// its number.
					pl.mColor		= GetPaylineColor( i - 1 );	
					pl.mFadeColor	= new Color( 1,1,1,1 );	
				}
				else
				{
					pl.mColor = new Color( 205f/ 255, 255f/ 255, 0f/ 255, mBaseAlpha );
					pl.mFadeColor = new Color( 170f/ 255, 150f/ 255, 0/ 255, 1f );
				}

				// j is the line's 0-based rank from GetLine, and Init receives it together with
				// the line's band offset.
				int j = GetLine( i );

				pl.Init( mRoot, mRoomyPos[i - 1], j );
				mPayLines.Add( pl );

				// A path mover is only attached when more than one effect is configured. On dragon
				// the last argument is true.
				if ( DGame.mInstance.PaylineEffect.Length > 1 )
				{
					GameObject path = MyTools.FindObjectReq( pl.gameObject, "Path" );
					if ( path != null )
					{
						if ( DGame.mGameID == "dragon" )
						{
							GOPathMover.Create( pl.gameObject, path, DGame.mInstance.PaylineEffect, DGame.mInstance.PaylineEffectSpeed, i - 1, gameObject, true );
						}
						else
						{
							GOPathMover.Create( pl.gameObject, path, DGame.mInstance.PaylineEffect, DGame.mInstance.PaylineEffectSpeed, i - 1, gameObject, false );
						}
					}
				}
			}
		}

		// Setup ends idle, so nothing shows until ShowActives or ShowWin is called.
		mShowState = ShowState.None;
	}



	/// <summary>
	/// All is a timed countdown display. AllWin shows every win at once for two seconds. RotateWin
	/// steps through the wins one at a time.
	/// </summary>
	private enum ShowState
	{
		None = 0,
		All,
		AllWin,
		RotateWin,
	}

	/// <summary>
	/// Finds the rank of the 0-based line index in mPLOrder and blends from red to yellow by rank /
	/// (count - 1). With 30 lines, rank 0 is pure red and rank 29 is full yellow. It returns black
	/// when the index is not found.
	/// </summary>
	private Color GetPaylineColor( int aIndex )
	{
		float divider = mPayLineCount - 1;
		for( int i = 0; i <= divider; i++ )
			if( mPLOrder[ i ].mNdx - 1 == aIndex )
				return Color.Lerp( mSpaLightPaylineColor, mSpaPaylineColor, i / divider );

		return Color.black;
	}

	/// <summary>
	/// Builds the band lists for the current game and derives two positions per line. The roomy y
	/// spreads a band's lines alternately below and above its centre. The sort y adds a drop of 100
	/// per band, so the lines group by band when sorted.
	/// </summary>
	private void InitSegments()
	{
		mSegments = new List<int>[3];
		for ( int i = 0; i < mSegments.Length; ++i )
		{
			mSegments[i] = new List<int>();
		}
		
		if ( DGame.mGameID == "dragon" )
		{
			mSegments[1].Add( 1 );
			mSegments[0].Add( 2 );
			mSegments[2].Add( 3 );
			mSegments[2].Add( 4 );
			mSegments[2].Add( 5 );
			mSegments[1].Add( 6 );
			mSegments[0].Add( 7 );
			mSegments[2].Add( 8 );
			mSegments[2].Add( 9 );
			mSegments[0].Add( 10 );
			mSegments[1].Add( 11 );
			mSegments[2].Add( 12 );
			mSegments[0].Add( 13 );
			mSegments[2].Add( 14 );
			mSegments[1].Add( 15 );
			mSegments[1].Add( 16 );
			mSegments[2].Add( 17 );
			mSegments[0].Add( 18 );
			mSegments[1].Add( 19 );
			mSegments[0].Add( 20 );
			mSegments[2].Add( 21 );
			mSegments[1].Add( 22 );
			mSegments[0].Add( 23 );
			mSegments[2].Add( 24 );
			mSegments[0].Add( 25 );
			mSegments[1].Add( 26 );
			mSegments[2].Add( 27 );
			mSegments[0].Add( 28 );
			mSegments[1].Add( 29 );
			mSegments[0].Add( 30 );
			mSegments[1].Add( 31 );
			mSegments[2].Add( 32 );
			mSegments[0].Add( 33 );
			mSegments[2].Add( 34 );
			mSegments[1].Add( 35 );
			mSegments[0].Add( 36 );
			mSegments[1].Add( 37 );
			mSegments[0].Add( 38 );
			mSegments[1].Add( 39 );
			mSegments[2].Add( 40 );
		}
		else
		{
			bool lLongWayAround = true;
			
			if ( DGame.mGameID == "spa" )
			{
				lLongWayAround = false;
			}
			
			mSegments[0].Add( 2 );
			mSegments[0].Add( 4 );
			mSegments[0].Add( 6 );
			mSegments[0].Add( 10 );
			mSegments[0].Add( 16 );
			mSegments[0].Add( 20 );
			mSegments[0].Add( 22 );
			mSegments[0].Add( 24 );
			if ( lLongWayAround )
			{
				mSegments[0].Add( 26 );
				mSegments[0].Add( 30 );
			}
			
			mSegments[1].Add( 1 );
			mSegments[1].Add( 8 );
			mSegments[1].Add( 9 );
			mSegments[1].Add( 12 );
			mSegments[1].Add( 13 );
			mSegments[1].Add( 14 );
			mSegments[1].Add( 15 );
			mSegments[1].Add( 18 );
			mSegments[1].Add( 19 );
			if ( lLongWayAround )
			{
				mSegments[1].Add( 28 );
				mSegments[1].Add( 29 );
			}
			
			mSegments[2].Add( 3 );
			mSegments[2].Add( 5 );
			mSegments[2].Add( 7 );
			mSegments[2].Add( 11 );
			mSegments[2].Add( 17 );
			mSegments[2].Add( 21 );
			mSegments[2].Add( 23 );
			mSegments[2].Add( 25 );
			if ( lLongWayAround )
			{
				mSegments[2].Add( 27 );
			}
		}
		
		mRoomyPos = new Vector3[mPayLineCount];
		mSortPos = new Vector3[mPayLineCount];
		
		// This is one third of the canvas height, scaled by a per-game factor.
		float height = ( DGame.mCanvasTopLeft.y - DGame.mCanvasBottomRight.y )/ mSegments.Length;

		if ( DGame.mGameID == "amazonia" )
		{
			height *= 0.62f;
		}
		else if ( DGame.mGameID == "cats" )
		{
			height *= 0.42f;
		}
		else if ( DGame.mGameID == "neon" )
		{
			height *= 0.42f;
		}
		else if ( DGame.mGameID == "treasure" )
		{
			height *= 1.0f;
		}
		else if ( DGame.mGameID == "hansel" )
		{
			height *= 0.3f;
		}
		else
		{
			height *= 0.42f;
		}
		

        Vector3 vec = new Vector3( 0, 0, 0 );
		for ( int n = 0; n < mSegments.Length; ++n )
		{
			// Count / 2 is integer division. For a band of 10 this gives delta = height / 10, and
			// for a band of 9, delta = height / 8.
			float delta = height / 2 / ( mSegments[n].Count/ 2 );
			
			for( int i = 0; i < mSegments[n].Count; ++i )
            {
				int j = mSegments[n][i];
                // The integer division (i + 1) / 2 with the sign flip on even i gives 0, +d, -d,
                // +2d, -2d and so on. A band of 10 therefore ranges from -4d to +5d, which is
                // +height / 2.
                vec.y = ( i + 1)/ 2 * delta;
				
				if ( i % 2 == 0 )
				{
                    vec.y *= -1;
				}
				
				mRoomyPos[j - 1] = vec;
                // The sort key only groups lines by band when every spread within a band stays
                // smaller than this 100-unit step.
                vec.y -= n * 100;
				mSortPos[j - 1] = vec;
			}
		}
    }


	/// <summary>
	/// Sorts in descending order, so the highest y comes first.
	/// </summary>
	private int Compare( PLOrder a, PLOrder b )
	{
		if ( a.mY < b.mY )
			return 1;

		if ( a.mY > b.mY )
			return -1;

		return 0;
	}

	/// <summary>
	/// Returns the 0-based rank of a 1-based line number, or 0 when it is not present.
	/// </summary>
	private int GetLine( int aLineNdx )
	{
		for( int i = 0; i < mPayLineCount; ++i )
			if ( mPLOrder[i].mNdx == aLineNdx )
				return i;
		return 0;
	}

	private void Order()
	{
		mPLOrder = new PLOrder[mPayLineCount];

		for( int i = 0; i < mPayLineCount; ++i )
		{
			mPLOrder[i] = new PLOrder();
			// Reads mSortPos, so InitSegments must run first.
			mPLOrder[i].mY = mSortPos[i].y;
			mPLOrder[i].mNdx = i + 1;
		}

		Array.Sort( mPLOrder, Compare );
	}

	void Update()
	{
		switch( mShowState )
		{
		case ShowState.All:
			{
				// Counts down from the aTime given to ShowActives, then hides everything.
				mShowTime -= Time.deltaTime;
				if ( mShowTime <= 0 )
				{
					HideAll();
					mShowState = ShowState.None;
				}
			}
			break;
		case ShowState.AllWin:
			{
				mShowTime += Time.deltaTime;
				if ( mShowTime >= 2.0f )
				{
                    // In show-all-only mode, control goes back to DGame after two seconds.
                    // Otherwise the first single win is shown.
                    if (mShowAllWinOnly)
                    {
                        HideAll();
                        mShowState = ShowState.None;

                        DGame.OnShowAllWindone();
                    }
                    else
                    {
                        mShowState = ShowState.RotateWin;
                        mRotateNdx = 0;

                        RotateWin();
                    }
				}
				
				Pulse();
			}
			break;
		case ShowState.RotateWin:
			{
				// mRotTime always counts. mShowTime only counts while DGame reports that the
				// current payline is not animating. A step advances after at least 0.5 s of that
				// idle time and more than 1 s overall.
				mRotTime += Time.deltaTime;

				if ( !DGame.IsAnimatingPayLine( mWinRotPayline, mWinRotCount ) )
				{
					mShowTime += Time.deltaTime;
					if ( mShowTime >= 0.5f && mRotTime > 1.0f )
					{
						// The index wraps with the number of valid wins that ShowWin counted.
						// ShowWin only enters AllWin when that number is above zero.
						mRotateNdx = ( mRotateNdx + 1 ) % mRotateCount;

						RotateWin();
					}
				}

				Pulse();
			}
			break;
		}

		
		if ( mIndexHiddenTime > 0 )
		{
			mIndexHiddenTime -= Time.deltaTime;
			if ( mIndexHiddenTime <= 0 )
			{
				// Only as many lines as LocalServer reports are restored. HideAllIndex uses the
				// same bound.
				int lPayLineCount = LocalServer.GetPayLines().Length;
				for ( int i=0; i<lPayLineCount; i++ )
				{
					mPayLines[i].HideIndex(false);
				}
			}
		}
	}

	private void RotateWin()
	{
		int n = 0;

		HideAll();
		// A negative value set by DelayRotation survives this reset, which stretches the next
		// wait.
		if ( mShowTime > 0.0f )
			mShowTime = 0.0f;

		mRotTime = 0.0f;
		foreach( Wining w in mWinnings )
		{
			if ( w.mPayline >= 0 && w.mPayline < mPayLines.Count && n == mRotateNdx )
			{
				mPayLines[w.mPayline].SetPosRoomy( false );
				// Without tile frames, the segment count passed is 0 instead of the win's count.
				if ( DGame.mInstance.mNeedFrame )
				{
					mPayLines[w.mPayline].ShowSegments( w.mCount, (int)w.mWin, false, false );
				}
				else
				{
					mPayLines[w.mPayline].ShowSegments( 0, (int)w.mWin, false, false );
				}
				mPayLines[w.mPayline].Pulse( true, true );

				mWinRotPayline = w.mPayline;
				mWinRotCount = w.mCount;

				// In cascade mode this call does not start a DGame payline animation.
				if ( !DGame.mInstance.mIsCascadeMode )
				{
					DGame.AnimatePayLine( mWinRotPayline, mWinRotCount, w, false );
				}

				if ( DGame.mInstance.mNeedFrame )
				{
					DGame.mInstance.ShowTileFrames( w.mPayline, w.mCount, w.mDirection );
				}
			}
			if ( w.mPayline >= 0 && w.mPayline < mPayLines.Count )
				n++;
		}
	}

	public void DelayRotation( float aSec ) 
	{
		// A negative value makes the rotation wait longer. For example, DelayRotation(2) makes the
		// next step wait for 2.5 s of idle time.
		mShowTime = -aSec;
	}

	private void Pulse()
	{
		mPulseTime += Time.deltaTime * 10;
		// The shared PayLine alpha swings between 0.6 × 0.2 = 0.12 and 0.6 × 1.0 = 0.6.
		PayLine.mPulseAlpha = mBaseAlpha * ( 0.6f + 0.4f * Mathf.Sin( mPulseTime ) );
	}

	public void ShowWin( List<Wining> aWinnings, bool aShowAllWinOnly )
	{
		if ( mShowSfx != null )
		{
			Sfx.PlaySfx( mShowSfx );
		}

        mShowAllWinOnly = aShowAllWinOnly;
		mRotateCount = 0;
		// The caller's list is kept by reference, and RotateWin reads it again on every step.
		mWinnings = aWinnings;
		// A win only counts when its mPayline is a valid index into mPayLines. RotateWin applies
		// the same test, so the two counts match.
		foreach( Wining w in mWinnings )
		{
			if ( w.mPayline >= 0 && w.mPayline < mPayLines.Count )
			{
				GOPathMover mover = mPayLines[w.mPayline].GetComponent<GOPathMover>();
				if ( mover != null )
				{
					mover.SetDirection( w.mDirection );
				}
				mRotateCount++;
				
				mPayLines[w.mPayline].SetPosRoomy( true );
				mPayLines[w.mPayline].ShowSegments( w.mCount, (int)w.mWin, true, false );
				mPayLines[w.mPayline].Pulse( true, false );
			}
		}

		if ( mRotateCount > 0 )
		{
			mShowTime = 0;
			mShowState = ShowState.AllWin;
		}
		else
		{
			// When there is no valid win, DGame is told at once and the state is left unchanged.
			DGame.OnShowAllWindone();
		}
	}


	public void Hide()
	{
		mShowState = ShowState.None;
		HideAll();
	}

	public void HideAll()
	{
		// The arguments -1, -1, true are passed to ShowTileFrames before the lines are hidden.
		DGame.mInstance.ShowTileFrames( -1, -1, true );
		foreach ( PayLine line in mPayLines )
		{
			line.Hide( true, true );
		}
	}


	public void ShowActives( int aCount, float aTime )
	{
		HideAll();
		if ( mShowSfx != null )
		{
			Sfx.PlaySfx( mShowSfx );
		}

		mShowState = ShowState.All;
		mShowTime = aTime;

		// The count is clamped to the number of lines. For example, asking for 50 with 30 lines
		// shows 30.
		if ( aCount > mPayLines.Count )
		{
			aCount = mPayLines.Count;
		}
		for ( int i = 0; i < aCount; ++i )
		{
			mPayLines[i].SetPosRoomy( true );
			mPayLines[i].Pulse( false, false );
			// Each line is shown with 5 segments and a win of 0.
			mPayLines[i].ShowSegments( 5, 0, false, true );
		}
	}

	public void HideAllIndex( float aTime )
	{
		// A time of zero or less leaves the indices hidden, because Update only counts down while
		// the value is positive.
		mIndexHiddenTime = aTime;
		int lPayLineCount = LocalServer.GetPayLines().Length;
		for ( int i=0; i<lPayLineCount; i++ )
		{
			mPayLines[i].HideIndex( true );
		}
	}

	public void SetShowSfx( string aShowSfx )
	{
		mShowSfx = aShowSfx;
	}
	
}

 

/// <summary>
/// Sort entry that pairs a line's sort height with its 1-based line number.
/// </summary>
class PLOrder 
{
	public float mY;
	public int mNdx;
}
