/*
 * Moves a trail object along a straight line toward a flower's "Dummy001" child, with a sideways
 * sine wobble, and blooms that flower once through the helper. SetFlower must run first: it sets
 * the line start, the line length, the wobble direction, the starting speed and a random
 * acceleration. Update then advances the line point with growing speed and adds a wobble that
 * shrinks as the distance closes.
 */
using UnityEngine;

public class TF_Blooming_BloomTrail : MonoBehaviour
{
	public TF_Blooming_BloomHelper mHelper;
	public GameObject mFlower;
	public float mSpeed ;
	public float mAcc ;
	public float mSinMoveTime ;
	public float mSinMoveMag ;
	public Vector3 mSinMoveDir ;
	public float mSinMoveUpDown ;
	public float mLineLen ;
	public Vector3 mLinePos ;
	public bool mNeedBloom ;

	public virtual void  Start (){
	}

	public virtual void  Update (){
		if (mFlower) {
			Vector3 toFlower = mFlower.transform.position - mLinePos ;
			float disToFlower = toFlower.magnitude ;
			Vector3 flyPos = toFlower.normalized * Time.deltaTime * mSpeed ;
			mSpeed += Time.deltaTime * mAcc ;
			// The bloom fires on the first frame within 1 unit; clearing mNeedBloom keeps it from
			// firing again on later frames.
			if (disToFlower < 1 && mNeedBloom) {
				mHelper.Bloom(mFlower.transform.parent.gameObject, false, false); 
				mNeedBloom = false ;
			}			
			// If this frame's step would reach or pass the flower, movement stops for good and the
			// object is destroyed half a second later.
			if (flyPos.magnitude >= disToFlower) {
				Destroy(gameObject, 0.5f) ;
				enabled = false ;	//just to keep tha last shining part
				return ;
			}
			mLinePos += flyPos;
			// Fraction of the line already covered: with length 10 and 4 left it is 0.6, so Lerp
			// gives 40% of the starting wobble size.
			float amI = (1f - disToFlower / mLineLen) ;

			float sinMag = Mathf.Lerp(mSinMoveMag, 0, amI) ;
			mSinMoveTime += 3 * Time.deltaTime ;
			Vector3 sinMove = mSinMoveDir * Mathf.Sin(mSinMoveTime) * sinMag * mSinMoveUpDown;
			transform.LookAt (mFlower.transform.position) ;
			transform.position = mLinePos + sinMove ; 
		}
	}

	public virtual void  SetFlower ( TF_Blooming_BloomHelper aHelper, GameObject aFlower  ){
		mNeedBloom = true ;
		mSinMoveUpDown = 1 ;
		mSpeed = 3 ;
		mAcc = 1+Random.value * 0.5f ;
		mHelper = aHelper;
		mFlower = TF_Common.Find ("Dummy001", aFlower);
		mLinePos = transform.position;
		mLineLen = Vector3.Distance(mFlower.transform.position, mLinePos) ;
		transform.LookAt(mFlower.transform.position) ;
		mSinMoveDir = transform.up ;
		mSinMoveMag = 1 + Random.value * 2;
	}

	public virtual void  Main (){
	}

}
