/*
 * Scrolls the object along local X at mSpeed units per second, 0.5 from the constructor unless set
 * in the Inspector. Once x passes mMaxX it jumps back to mStartX.
 */
using UnityEngine;

[System.Serializable]
public class TF_CloudMove : MonoBehaviour {
	public float mSpeed  ;
	public float mStartX ;
	public float mMaxX ;

	public TF_CloudMove()
	{
		mSpeed = 0.5f ;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime * mSpeed, transform.localPosition.y, transform.localPosition.z) ;
		if(transform.localPosition.x > mMaxX)
		{
			transform.localPosition = new Vector3(mStartX, transform.localPosition.y, transform.localPosition.z) ;
		}
	}
}
