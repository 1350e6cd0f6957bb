/*
 * Spins the object at 150 degrees per second about local z while its uniform scale pulses between
 * about 0.5 and 1.1 at 0.5 units per second.
 */
using UnityEngine;

public class HanselInGameTableSpec : MonoBehaviour
{
	float mTime;

	float mScale = 0.5f;
	float mDir = 1.0f;

	void Start()
	{
	}

	void Update()
	{
		mTime = Time.deltaTime;

		gameObject.transform.localEulerAngles += new Vector3(0, 0, 150 * mTime);
		gameObject.transform.localScale += new Vector3(mScale * mTime * mDir, mScale * mTime * mDir, mScale * mTime * mDir);

		if (gameObject.transform.localScale.x > 1.1f)
		{
			mDir = -1;
		}
		else if (gameObject.transform.localScale.x < 0.5f)
		{
			mDir = 1;
		}
	}
}
