using UnityEngine;

public class Rotator : MonoBehaviour {

	public float Omega;

	public float mRotV=0.0f;

	// Use this for initialization
	void Start () {
		mRotV=0.0f;
	}
	
	// Update is called once per frame
	void Update () {

		if (Omega!=0.0f)
			{
				// Moves the speed a fifth of the way toward Omega each frame, so Omega 100 gives
				// 20, 36, 48.8.
				mRotV+=(Omega-mRotV)*0.2f;
				Vector3 Rot=gameObject.transform.localEulerAngles;
				Rot.z+=mRotV*Time.deltaTime;
				gameObject.transform.localEulerAngles=Rot;
		}
	}
}
