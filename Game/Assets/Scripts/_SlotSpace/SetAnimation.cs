/*
 * Sets the playback speed of the Animation component's default clip to mSpeed on start, if that
 * component exists.
 */
using UnityEngine;

public class SetAnimation : MonoBehaviour {
	public float mSpeed = 1;
	
	// Use this for initialization
	void Start () {
		if (GetComponent<Animation>() != null)
		{
			GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = mSpeed;
		}
	}
}
