/*
 * Spins the object 40 degrees per second around z while its scale swings between 0.7 and 1 at 0.1
 * per second, taking about three seconds each way.
 */
using UnityEngine;

public class CoctailBonusRay : MonoBehaviour {

	private float mTime;
	private float mScale = -0.1f;
	
	// Update is called once per frame
	void Update () {
		mTime += Time.deltaTime;
		
		Vector3 mRot = transform.localEulerAngles;
		mRot.z += Time.deltaTime * 40;
		transform.localEulerAngles = mRot;
		transform.localScale = transform.localScale + new Vector3(Time.deltaTime * mScale, Time.deltaTime * mScale, Time.deltaTime * mScale);
		
		if (transform.localScale.x < 0.7f){
			mScale = 0.1f;
		} else if (transform.localScale.x > 1){
			mScale = -0.1f;
		}
	}
}
