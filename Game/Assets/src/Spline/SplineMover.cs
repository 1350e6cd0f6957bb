/*
 * Moves its GameObject along a spline between a start (parameter 0) and an end (parameter 1),
 * using a small state machine stepped in Update. TeleportBegin resets to the start, and GoEnd and
 * GoHome start timed runs only from the matching resting state. Each run notifies an optional
 * receiver by SendMessage when it arrives. Set applies the position, optional facing along the
 * path and an optional blend toward the end object's rotation.
 */
using UnityEngine;

public class SplineMover : MonoBehaviour 
{
	private enum State
	{
		AtHome
		,GoingToEnd
		,AtEnd
		,GoingToHome
	};

	public GameObject Spline;
	
	public bool Rotate;
	
	public AnimationCurve Curve;
				
	public bool LookToEnd;
	public float LookToEndTo = 1;
	public float LookToEndFrom;

	public int Id;
	
	private Spline mSpline;
			
	public float mTime;
	private GameObject mReceiver;
	private float mFullTime;
	private Quaternion mBaseRot;
	private bool LookToEndWas;
	
	State mState;
	
	void Awake()
	{
		mSpline = Spline.GetComponent<Spline>();
		
		LookToEndWas = false;
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	void Update () 
	{
		if (mState == State.GoingToEnd)
			DoGoToEnd();
		else if (mState == State.GoingToHome)
			DoGoToHome();
	}
	
	private void Set()
	{
		int aActNdx;
		Vector3 trg;
		Vector3 pos = mSpline.GetPosition(mTime, out trg, out aActNdx);
		Set(pos, trg, aActNdx);
	}
	
	/// <summary>
	/// A NaN x from the spline is treated as no valid position, and the whole update is skipped.
	/// </summary>
	private void Set(Vector3 aPos, Vector3 aTrg, int actNdx)
	{		
		if (float.IsNaN(aPos.x))
			return;

		gameObject.transform.position = aPos;
				
		if (Rotate)
			gameObject.transform.LookAt(aTrg);
		
		if (LookToEnd)
		{
			if (mTime >= LookToEndFrom)
			{
				if (!LookToEndWas)
				{
					LookToEndWas = true;
				}
				// Blend factor runs from 0 at LookToEndFrom to 1 at LookToEndTo: with 0.6 and 1,
				// mTime 0.8 gives 0.5. This overrides the LookAt rotation above.
				float f = (mTime-LookToEndFrom)/(LookToEndTo-LookToEndFrom);
				gameObject.transform.rotation = Quaternion.Slerp(mBaseRot, mSpline.GetEndObject().transform.rotation, f);
			}
			else if (LookToEndWas)
			{
				LookToEndWas = false;
				gameObject.transform.rotation = mBaseRot;			
			}
		}
	}
	
	/// <summary>
	/// Converts frame time to spline parameter so a plain run takes mFullTime seconds. A non-empty
	/// Curve scales speed by 0.05 + 0.95 times its value, so a curve value of 0 still moves at 5%
	/// and a value of 1 at full speed.
	/// </summary>
	private float GetDT()
	{
		if (Curve.length > 0)
		{
			float m = 0.05f + 0.95f*Curve.Evaluate(mTime);
			return Time.deltaTime / mFullTime * m;
		}
		return Time.deltaTime / mFullTime;
	}
	
	// public ---------------------------------------------------------------
	public GameObject GetStartObject()
	{
		return mSpline.GetStartObject();
	}
	
	public void TeleportBegin()
	{
		mState = State.AtHome;
		mTime = 0f;
		Set();
	}
	
	/// <summary>
	/// The second parameter is the run's duration in seconds and shadows the field of the same
	/// name; calls in any other state are ignored. The current rotation is kept as the base for the
	/// look-to-end blend and for restoring it on arrival home.
	/// </summary>
	public void GoEnd(GameObject aReceiver, float mTime)
	{
		if (mState == State.AtHome)
		{
			mReceiver = aReceiver;
			
			mFullTime = mTime;
		
			mState = State.GoingToEnd;
			mBaseRot = gameObject.transform.rotation;
		}
	}
	
	private void DoGoToEnd()
	{
		mTime += GetDT();
		// Clamps to 1 and snaps to the end object's rotation; the receiver is notified before this
		// final position is set.
		if (mTime >= 1)
		{
			if (mReceiver != null)
				mReceiver.SendMessage("SplineMoverAtEnd", SendMessageOptions.DontRequireReceiver);
			
			mTime = 1;
			Set();
			mState = State.AtEnd;
			gameObject.transform.rotation = mSpline.GetEndObject().transform.rotation;	
			return;
		}
		Set();
	}
	
	public void GoHome(GameObject aReceiver, float mTime)
	{
		if (mState == State.AtEnd)
		{
			mReceiver = aReceiver;
			
			mFullTime = mTime;
		
			mState = State.GoingToHome;
		}
	}

	private void DoGoToHome()
	{
		mTime -= GetDT();
		// Clamps to 0, restores the base rotation captured by GoEnd, and notifies the receiver
		// after the final position is set.
		if (mTime <= 0)
		{
			mTime = 0;
			Set();
			mState = State.AtHome;
			if (mReceiver != null)
				mReceiver.SendMessage("SplineMoverAtHome", SendMessageOptions.DontRequireReceiver);
			gameObject.transform.rotation = mBaseRot;	
			return;
		}
		Set();
	}
	
	public void SetBegining(Vector3 aPosition)
	{
		mSpline.SetBegining(aPosition);
	}
}
