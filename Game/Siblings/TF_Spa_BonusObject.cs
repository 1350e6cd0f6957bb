/*
 * Tracks whether the positions passed to Check have come near every child point recorded by Setup,
 * then lets Cleared play a fading z-axis wobble. Setup must run first, because Check returns false
 * while no points are recorded.
 */
using UnityEngine;
using System.Collections.Generic;

public class TF_Spa_BonusObject : MonoBehaviour{

	ParticleSystem mEffect;
	List<Vector3> mCheckPoints = new List<Vector3>();

	float mSinTime;
	float mBaseRot;
	int mClearState = 0;
	float mSinAmp;

	void Start(){
		mCheckPoints.Clear();
	}

	void Update(){
		if( mClearState == 1 ){
			mSinTime += Time.deltaTime * mSinAmp;
			// The offset is sin(t) times the amplitude squared, and the amplitude falls from 5 by
			// 2 per second, so swings start near 25 degrees and end after 2.5 seconds.
			float sSin = Mathf.Sin( mSinTime ) * mSinAmp;
			mSinAmp -= Time.deltaTime * 2;

			Quaternion sRot = transform.localRotation;
			Vector3 sEuler = sRot.eulerAngles;
			sEuler.z = mBaseRot + sSin * mSinAmp;
			sRot.eulerAngles = sEuler;
			transform.localRotation = sRot;

			if( mSinAmp <= 0 ){
				mClearState = 2;
			}
		}
	}

	public void Hide(){
	}

	public void Setup(){
		mClearState = 0;

		mCheckPoints.Clear();
		for( int i=0; i < transform.childCount; i++ ){
			Vector3 sWorldPos = transform.GetChild(i).position;
			Vector3 sScreenPos = DGame.GetMyMainCamera().WorldToScreenPoint(sWorldPos);
			sScreenPos.z = 0;
			mCheckPoints.Add(sScreenPos);
		}
	}

	public void Cleared() {
		mSinTime = 0;
		mSinAmp = 5;
		mBaseRot = transform.localRotation.eulerAngles.z;
		mClearState = 1;
	}

	public bool Check( Vector3 aPos, float aRange ){

		aRange *= 1.25f;

		if( mCheckPoints.Count == 0 ){
			return false;
		}
		
		for( int i = mCheckPoints.Count - 1; i >= 0; i-- ){
			float sDist = Vector3.Distance( mCheckPoints[i], aPos );

			if( sDist < aRange ){
				mCheckPoints.RemoveAt(i);
				// True only on the call that removes the last point; later calls see an empty list
				// and return false.
				if( mCheckPoints.Count == 0 ){
					
					return true;
				}
			}
		}
		
		return false;
	}
}
