/*
 * Animates one counter: Turn flips it toward its back sprite, or back to the front once it has
 * flipped, and Reset flips any counter not at rest on its front back again. mState is 0 for front,
 * 1 for turning to back, 2 for back and 3 for turning to front, and each Turn also pulses the
 * scale.
 */
using UnityEngine;

public class TF_Spa_FsCounter : MonoBehaviour {

	public SpriteRenderer mFront;
	public SpriteRenderer mBack;

	int mState = 0;
	float mTurnTime;
	int mSinState;
	float mSinTime;

	void Start(){
		mState = 0;
		mFront.enabled = true;
		mBack.enabled = false;
	}

	public void Reset(){
		if( mState != 0 ){
			mState = 3;
		}
		mTurnTime = 0;
	}

	public void Turn(){

		if( mState == 0 ){
			mState = 1;
		}
		if( mState == 2){
			mState = 3;
		}

		mSinState = 1;
		mSinTime = 0;

		mTurnTime = 0;
	}

	public void DoFx() {

		GameObject sFx = MyTools.AddChildPrefab ( null, "Prefabs/FsCounter_fx", -1, true );

		Vector3 sPos = (transform.position);
		sPos.z -= 0.01f;
		sFx.transform.position = sPos;
		Destroy( sFx, 2.5f );
	}

	void Update(){

		if( mSinState == 1 ){
			mSinTime += Time.deltaTime * 4;

			float sScaleLerp = Mathf.Sin( mSinTime );
			// At rate 4 the sine turns negative after about 0.79 seconds, which ends the pulse;
			// the scale peaks at 1.5.
			if( sScaleLerp < 0 ) {
				mSinState = 0;
				sScaleLerp = 0;
			}
			sScaleLerp *= 0.5f;
				
			transform.localScale = Vector3.one * (1.0f + sScaleLerp);
		}

		if( mState == 1 ){
			mTurnTime += Time.deltaTime;

			if( mTurnTime > 0.2f && mFront.enabled ) {
				mFront.enabled = false;
				mBack.enabled = true;
				DoFx( );
			}

			if( mTurnTime > 1.0f ){
				mState = 2;
				mTurnTime = 1;
			}
			// Slerping from the current rotation with a growing t eases the turn in, and t
			// reaching 1 snaps it to the target.
			transform.localRotation = Quaternion.Slerp( transform.localRotation, Quaternion.Euler( 0, 180 , 0 ), mTurnTime );
		}

		if( mState == 3 ){
			mTurnTime += Time.deltaTime;
			
			if( mTurnTime > 0.2f && mBack.enabled ) {
				mFront.enabled = true;
				mBack.enabled = false;
			}

			if( mTurnTime > 1.0f ){
				mState = 0;
				mTurnTime = 1;
			}
			transform.localRotation = Quaternion.Slerp( transform.localRotation, Quaternion.Euler( 0, 0 , 0 ), mTurnTime );
		}
	}
}
