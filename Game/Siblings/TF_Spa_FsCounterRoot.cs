/*
 * Holds the eight counters named FS_0 to FS_7 and exposes the group through the static The, which
 * is set in Awake. Turn and Reset forward to the counters, and ShowFsCounter swings the whole
 * group away to hide it or back to show it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TF_Spa_FsCounterRoot : MonoBehaviour {

	public static TF_Spa_FsCounterRoot The;

	List<TF_Spa_FsCounter> mCounters = new List<TF_Spa_FsCounter>();

	float mTurnTime;
	int mFsCounterState;
	
	void Awake(){
		The = this;
	}


	// Use this for initialization
	void Start () {
		
		for( int i=0; i < 8; i++ ){
			GameObject sCntr =MyTools.FindObjectReq ( gameObject, "FS_" + i );
			TF_Spa_FsCounter sFsCntr = sCntr.GetComponent<TF_Spa_FsCounter>  ()as TF_Spa_FsCounter;
			mCounters.Add( sFsCntr );
		}
	}

	public int GetCounterCount(){
		return mCounters.Count;
	}
	
	public void Turn( int aNdx ){
		// Wraps the index, so 9 turns counter 1; the list must already have been filled by Start.
		mCounters[ aNdx % mCounters.Count ].Turn(  );

	}
	
	public void Reset( ){
		for( int i=0; i < mCounters.Count; i++ ){
			mCounters[ i].Reset(  );
		}

	}

	/// <summary>
	/// mFsCounterState is 0 for shown, 1 for hiding, 2 for hidden and 3 for showing. It starts at
	/// 0, so a show before any hide is ignored, and a repeated request in the same direction is
	/// also ignored.
	/// </summary>
	public void ShowFsCounter( bool aShow ){	
		if(aShow == true) 	{
			if( mFsCounterState == 3 || mFsCounterState == 0 ) {
				return;
			}
			foreach( Transform iit in this.transform ){
				iit.gameObject.SetActive( true);
			}
			mFsCounterState = 3;
			mTurnTime = 0;					
		}
		else {
			if( mFsCounterState == 1 || mFsCounterState == 2 ) {
				return;
			}
			mFsCounterState = 1;
			mTurnTime = 0;					
		}
	}

	void Update () {
		if( mFsCounterState == 1 ){
			mTurnTime += Time.deltaTime * 1.0f;
			if( mTurnTime > 0.25f ){
				mFsCounterState = 2;
				mTurnTime = 1;
				foreach( Transform iit in this.transform ){
					iit.gameObject.SetActive( false);
				}
			}
			this.transform.localRotation = Quaternion.Slerp( this.transform.localRotation, Quaternion.Euler( 0, 117 , 0 ), mTurnTime );
		}
		// SHOW
		if( mFsCounterState == 3 ){
			mTurnTime += Time.deltaTime * 1.0f;
			if( mTurnTime > 0.25f ){
				mFsCounterState = 0;
				mTurnTime = 1;
			}
			this.transform.localRotation = Quaternion.Slerp( this.transform.localRotation,Quaternion.Euler( 0, 0 , 0 ), mTurnTime );
		}
	}
}
