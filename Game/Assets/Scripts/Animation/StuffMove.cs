/*
 * Oscillates the object around its start position. Each axis has its own clock with its own speed,
 * and each clock wraps from above 1 back to 0. The position is the start point plus the three
 * curve samples times strengthMultiplier, so a flat curve leaves that axis at its start value.
 */
using UnityEngine;

public class StuffMove : MonoBehaviour
{
	public float timeMultiplierX = 1.0f;
	public float timeMultiplierY = 1.0f;
	public float timeMultiplierZ = 1.0f;
	public float strengthMultiplier = 1.0f;
	public AnimationCurve speedX;
	public AnimationCurve speedY;
	public AnimationCurve speedZ;

	private float timeX;
	private float timeY;
	private float timeZ;
	private Vector3 curPos;

	// Use this for initialization
	void Start()
	{
		curPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	// Update is called once per frame
	void Update()
	{
		timeX += Time.deltaTime * timeMultiplierX;
		timeY += Time.deltaTime * timeMultiplierY;
		timeZ += Time.deltaTime * timeMultiplierZ;
		// The clock restarts at exactly 0 rather than subtracting 1, so the overshoot is dropped;
		// a timeX of 1.02 becomes 0.
		if(timeX > 1.0f) timeX = 0.0f;
		if(timeY > 1.0f) timeY = 0.0f;
		if(timeZ > 1.0f) timeZ = 0.0f;
		
		gameObject.transform.position = curPos + new Vector3(speedX.Evaluate(timeX), speedY.Evaluate(timeY), speedZ.Evaluate(timeZ)) * strengthMultiplier;
	}
}
