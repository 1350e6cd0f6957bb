/*
 * Sways the object by slerping its local rotation toward a random target on alternating sides.
 * When a swing ends it picks a new target and a new speed.
 */
using UnityEngine;

public class StuffRotateRandom : MonoBehaviour
{
	private Quaternion startRot;
	private Quaternion endRot;
	private float direction;
	private float timeCnt;
	private float timeEnd;
	
	// Use this for initialization
	void Start ()
	{
		direction = 1;
		newRot();
	}
	
	private void newRot ()
	{
		startRot = transform.localRotation;
		Quaternion newRot = transform.localRotation;
		newRot.z = (direction > 0) ? Random.Range(startRot.z + 0.1f, 1) : Random.Range(-1, startRot.z - 0.1f);
		endRot = newRot;
		direction *= -1;
		timeCnt = 0f;
		timeEnd = Random.Range(0.5f, 1.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeCnt += Time.deltaTime;
		transform.localRotation = Quaternion.Slerp(startRot, endRot, timeCnt * timeEnd);
		// timeEnd is a rate, so a swing lasts 1/timeEnd seconds: 0.5 gives 2 s and 1.5 gives about
		// 0.67 s.
		if (timeCnt > 1 / timeEnd)
		{
			newRot();
		}
	}
}
