// Stand-in for the NGUI plug-in: UITweener, the base of the tweens. It runs once over `duration`
// seconds of simulated time, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	private float mFactor;

	protected abstract void OnUpdate(float factor);

	// Restarts the tween from its beginning; a zero duration lands on the end at once.
	protected void Restart(float aDuration)
	{
		duration = aDuration;
		mFactor = 0f;
		enabled = true;
		if (aDuration <= 0f)
		{
			OnUpdate(1f);
			enabled = false;
		}
	}

	void Update()
	{
		mFactor += duration > 0f ? Time.deltaTime / duration : 1f;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			OnUpdate(1f);
			enabled = false;
		}
		else
		{
			OnUpdate(mFactor);
		}
	}
}
