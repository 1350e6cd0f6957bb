/*
 * Each frame turns this object to face Target around a chosen up axis.
 */
using UnityEngine;

public class RotateTo : MonoBehaviour {

	public GameObject Target;
	public int UpLeftRight_0_1_2=0;

	private Vector3 mUp;

	void Start () {
		if (Target==null) {
			Destroy(this);
			return;
		}
		// Values other than 1 or 2 fall back to up.
		if (UpLeftRight_0_1_2==1)
			mUp=Vector3.left;
		else if (UpLeftRight_0_1_2==2)
			mUp=Vector3.right;
		else
			mUp=Vector3.up;
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.LookAt(Target.transform,mUp);
	}
}
