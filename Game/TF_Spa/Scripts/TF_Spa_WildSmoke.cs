/*
 * Scrolls a smoke texture and drives a wild animation in stages. Starting from offset y 0.8, it
 * scrolls by mUVvelocity until y falls below 0.26, then clamps there and plays wild_anim. Continue
 * stops the animation, resumes scrolling and fades alpha at 2 per second, and the object destroys
 * itself once y is below -0.161.
 */
using UnityEngine;

public class TF_Spa_WildSmoke : MonoBehaviour {

	public Animation mAnim;
	public Renderer mUVrenderer;

	public Vector2 mUVvelocity;

	
	// Use this for initialization
	void Start () {
		mUVrenderer.material.mainTextureOffset = new Vector2(0, 0.8f);

		Color sColor = mUVrenderer.material.color;
		sColor.a = 1;
		mUVrenderer.material.color = sColor;
	
		mAnim.Rewind();
		mAnim.Stop();
		mAnim["wild_anim"].speed = 0.85f;
		mState = 0;
	}

	int mState = 0;

	// Update is called once per frame
	void Update () {

		if(mState  == 0 ) {
			mUVrenderer.material.mainTextureOffset += mUVvelocity*Time.deltaTime;		
			
			// This is only reached if the y velocity is negative.
			if( mUVrenderer.material.mainTextureOffset.y < 0.26f ) {
				mAnim.Play("wild_anim");
				Vector2 sPos = mUVrenderer.material.mainTextureOffset;
				sPos.y = 0.26f;
				mUVrenderer.material.mainTextureOffset = sPos;
				mState = 1;
			}		
		}

		if(mState == 2) {
			mUVrenderer.material.mainTextureOffset += mUVvelocity*Time.deltaTime;		
			if( mUVrenderer.material.color.a > 0 ) {
				Color sColor = mUVrenderer.material.color;
				sColor.a -= Time.deltaTime *2 ;
				mUVrenderer.material.color = sColor;
			}

			if( mUVrenderer.material.mainTextureOffset.y < -0.161f ) {
				Destroy( gameObject );
			}
		}

	}

	public void Continue(  ) {
		mAnim.Stop();
		mState = 2;
	}

}
