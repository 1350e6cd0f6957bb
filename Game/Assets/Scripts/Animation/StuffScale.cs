/*
 * Plays a squash-and-stretch pulse once StartScale is called. The clock starts at 1, so Update
 * stays idle until then; StartScale sets it to minus the delay, and it runs up to 1 at a rate of
 * 1/mTimeEnd. Each frame the curve value stretches z and shrinks x and y.
 */
using UnityEngine;

public class StuffScale : MonoBehaviour {
	public AnimationCurve Curve;
	private float curValue;
	public float verticalDampening = 6f;
	
	//SLOT
	public float mTimeEnd = 1;
	public bool isX = true;
	public bool isY = true;
	public bool isZ = true;
	
	float time = 1; 
	
	// Use this for initialization
	void Start () {
		time = 1f; 
	}
	
	//SLOT
	public void StartScale (float aTimeEnd = 1, float aDelay = 0)
	{
		mTimeEnd = aTimeEnd;
		time = - aDelay;
	}
	
	// Update is called once per frame
	void Update () {
		if (time < 1) 
		{
			time += Time.deltaTime * (1 / mTimeEnd);   //SLOT
			curValue = Curve.Evaluate(time);
			
			Vector3 endScale = gameObject.transform.localScale;
			if (isX) 
			{
				// With a curve value of 0.6 and a dampening of 6, x and y become 0.9 and z becomes
				// 1.6.
				endScale.x = 1 - (curValue / verticalDampening);
			}
			if (isY) 
			{
				endScale.y = 1 - (curValue / verticalDampening);
			}
			if (isZ) 
			{
				endScale.z = 1 + curValue;
			}
			
			gameObject.transform.localScale = endScale;
		}
	}
}
