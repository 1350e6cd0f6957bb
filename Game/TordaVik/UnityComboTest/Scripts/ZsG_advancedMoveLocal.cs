using UnityEngine;

// StuffAdvancedMove on localPosition: enabling it plays the curves once, then it disables itself.
public class ZsG_advancedMoveLocal : MonoBehaviour {
	public AnimationCurve speedX;
	public AnimationCurve speedY;
	public AnimationCurve speedZ;
	public bool disableAfterLoop = true;
	public bool setPosition = true;
	public float timeMultiplier = 1f;
	public float strengthMultiplier = 1f;
	private float time;
	private Vector3 curPos;

	void Start () {
		curPos = transform.localPosition;
	}

	void Update () {
		// time runs from 0 to 1 over the curves. A timeMultiplier of 2 plays them in 0.5 s.
		time += Time.deltaTime * timeMultiplier;
		// time is reset so the next enable replays from the start. This frame still applies the
		// step at time 0.
		if (time>1 && disableAfterLoop)
		{
			enabled = false;
			time = 0;
		}
		Vector3 step = new Vector3(speedX.Evaluate(time), speedY.Evaluate(time), speedZ.Evaluate(time)) * Time.deltaTime * strengthMultiplier;
		// With setPosition, each frame sets the start position plus one frame's step, so steps do
		// not add up. Otherwise they accumulate.
		if (setPosition) transform.localPosition = curPos + step;
		else transform.localPosition = transform.localPosition + step;
	}
}
