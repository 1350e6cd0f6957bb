/*
 * Moves the object each frame by three curve samples read at a shared clock and scaled by frame
 * time and strengthMultiplier. With setPosition the result is an offset from the start position;
 * otherwise it is a translation in the object's own space that builds up frame by frame. With
 * disableAfterLoop the script turns itself off once the clock passes 1.
 */
using UnityEngine;

public class StuffAdvancedMove : MonoBehaviour {
	public AnimationCurve speedX;
	public AnimationCurve speedY;
	public AnimationCurve speedZ;
	public bool disableAfterLoop = true;
	public bool setPosition = true;
	public float timeMultiplier = 1f;
	public float strengthMultiplier = 1f;
	private float time;
	private Vector3 curPos;

	// Use this for initialization
	void Start () {
		curPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime * timeMultiplier;
		if (time>1 && disableAfterLoop)
        {
            enabled = false;
            // Resetting the clock makes the curves replay from 0 when the script is enabled again.
            time = 0;

        }
		if (setPosition) transform.position = curPos + new Vector3(speedX.Evaluate(time), speedY.Evaluate(time), speedZ.Evaluate(time)) * Time.deltaTime * strengthMultiplier;
		else transform.Translate(new Vector3(speedX.Evaluate(time), speedY.Evaluate(time), speedZ.Evaluate(time)) * Time.deltaTime * strengthMultiplier);
	}
}
