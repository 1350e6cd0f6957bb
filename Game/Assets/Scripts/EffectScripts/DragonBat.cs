/*
 * Moves this object in a straight line, over 1.9 to 2.6 seconds, to a random point within 0.5 of
 * the main camera in x and y and 0.1 to 0.3 lower in z. It faces the camera once at the start and
 * is destroyed when the move ends.
 */
using UnityEngine;

public class DragonBat : MonoBehaviour {

	private void Start()
	{
		Vector3 mVec = DGame.GetMyMainCamera().gameObject.transform.position;
		mVec.x += UnityEngine.Random.Range(-0.5f, 0.5f);
		mVec.y += UnityEngine.Random.Range(-0.5f, 0.5f);
		mVec.z += UnityEngine.Random.Range(-0.3f, -0.1f);
		
		float mTime = UnityEngine.Random.Range(1.9f, 2.6f);
        iTween.MoveTo(gameObject, iTween.Hash("x", mVec.x, "y", mVec.y, "z", mVec.z, "time", mTime, "easetype", iTween.EaseType.linear, "islocal", false));
		
		gameObject.transform.LookAt(DGame.GetMyMainCamera().gameObject.transform);
		
		float mScale = UnityEngine.Random.Range(0.2f, 0.5f);
		gameObject.transform.localScale = new Vector3(mScale, mScale, mScale);
		
		Destroy(gameObject, mTime);
	}

}
