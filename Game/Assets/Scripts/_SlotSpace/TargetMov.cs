/*
 * Moves the object's local position and rotation from where they are at MoveToTargetInit to a
 * target, after an optional delay and shaped by a curve. When done it snaps to the target and
 * removes this component. Start registers the static instance and OnDestroy clears it.
 */
using UnityEngine;

public class TargetMov : MonoBehaviour
{
	public static TargetMov mInstance;

	private Vector3 mStartPos;
	private Quaternion mStartRot;

	private Vector3 mEndPos;
	private Quaternion mEndRot;

	private AnimationCurve mCurve;

	private float mTimeEnd;
	private float mTime;
	private float mRate;
	
	private void OnDestroy()
	{
		mInstance = null;
	}

	private void Start()
	{
		mInstance = this;
	}

	public void MoveToTargetInit( Vector3 aEndPos, Quaternion aEndRot, AnimationCurve aCurv = null, float aTimeEnd = 1, float aDelay = 0)
	{
		mEndPos = aEndPos;
		mEndRot = aEndRot;
		mCurve = aCurv;
		if ( mCurve == null )
		{
			mCurve = AnimationCurve.Linear( 0f, 0f, 1f, 1f );
		}
		mTimeEnd = aTimeEnd;
		// The negative clock counts the delay in plain seconds before mRate applies; a delay of
		// 0.5 and a time of 2 give a 0.5 s wait and then 2 s of motion.
		mTime = -aDelay;
		mRate = 1f / mTimeEnd;
		mStartPos = gameObject.transform.localPosition;
		mStartRot = gameObject.transform.localRotation;
	}
	
	private void Update()
	{
		if ( mTime < 0f )
		{
			mTime += Time.deltaTime;
		}
		else if ( mTime < 1f)
		{
			mTime += Time.deltaTime * mRate;
			float time = mCurve.Evaluate(mTime);
			gameObject.transform.localPosition = Vector3.Lerp(mStartPos, mEndPos, time);
			gameObject.transform.localRotation = Quaternion.Slerp(mStartRot, mEndRot, time);
		}
		else
		{
			gameObject.transform.localPosition = mEndPos;
			gameObject.transform.localRotation = mEndRot;
			// Destroying only this component fires OnDestroy, which clears mInstance once the move
			// completes.
			Destroy(this);
		}
	}
}
