/*
 * Moves the object 0.8 units left at start, then every frame adds small sine and cosine steps to
 * its local x and z so it slowly drifts along a looping path.
 */
using UnityEngine;

public class CameraMetaGame : MonoBehaviour 
{
	float mTime = 0;
	Vector3 mPos;
		
	void Start()
	{		
		transform.localPosition = new Vector3(transform.localPosition.x - 0.8f, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update ()
	{
		mTime += Time.deltaTime / 4;
		mPos = transform.localPosition;
		mPos.x += Mathf.Sin(mTime) /240;
		mPos.z += Mathf.Cos(mTime) /160;
		transform.localPosition = mPos;

	}
}
