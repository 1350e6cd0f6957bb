using UnityEngine;

// On "GameSpace": a shove from the background human jolts the slot machine, which springs back.
public class Push : MonoBehaviour {
	public Vector3 mPushOffset = new Vector3(0.1f, 0f, 0f);	// furthest local displacement
	public float mPushTime = 0.5f;
	private Vector3 mBasePos;
	private float mTime = -1f;

	public void StartPush() {
		if (mTime < 0f) {
			// The rest position is captured only when no push is running. A push restarted
			// mid-motion therefore springs around the original spot, not a displaced one.
			mBasePos = transform.localPosition;
		}
		mTime = 0f;
	}

	void Update() {
		if (mTime < 0f) {
			return;
		}
		mTime += Time.deltaTime;
		if (mTime >= mPushTime) {
			mTime = -1f;
			transform.localPosition = mBasePos;
			return;
		}
		float f = mTime / mPushTime;
		// A damped sine with three half-waves over mPushTime, zero at both ends. At f = 0.5 the
		// factor is sin(1.5π) * 0.5 = -0.5, half the offset the other way.
		transform.localPosition = mBasePos + mPushOffset * (Mathf.Sin(f * Mathf.PI * 3f) * (1f - f));
	}
}
