/*
 * Moves an object along a Spline with a 0-to-1 parameter. GoEnd is accepted only at home and
 * advances the parameter each frame to 1; GoHome is accepted only at the end and runs it back to
 * 0. Each arrival messages the receiver. Set places the object and, depending on the flags, turns
 * it toward the end object, faces the spline target or copies the point's rotation.
 */
using UnityEngine;

public class SplineMoverMod2 : MonoBehaviour
{
	public GameObject Spline;
	public bool Rotate;

	public AnimationCurve Curve;
    
	public bool LookToEnd;
    public float LookToEndFrom = 0.0f;
    public float LookToEndTo = 1.0f;
    
    public bool LookToAlongside;
    
    public Spline mSpline;
	
	public float mTime;
    
    private GameObject mReceiver;
    
	private float mFullTime;
	
    private Quaternion mBaseRot;
    private bool LookToEndWas;
    
    public int Id;
    
	private enum State
	{
		AtHome = 0,
		GoingToEnd,
		AtEnd,
		GoingToHome
	}
	
	private State mState;

	private void Awake()
	{
		// Spline must hold a Spline component, because every move goes through mSpline.
		mSpline = Spline.GetComponent<Spline>();
		LookToEndWas = false;
	}

	private void Start()
	{
	}
	
	private void Update()
	{
		if ( mState == State.GoingToEnd )
		{
			DoGoToEnd();
		}
	    else if ( mState == State.GoingToHome )
		{
			DoGoToHome();
		}
	}

	private void Set()
	{
        Vector3 trg;
		int actNdx;
		// GetPosition also returns a look target and the index of the point used by
		// LookToAlongside.
		Vector3 pos = mSpline.GetPosition(mTime, out trg, out actNdx);

		Set(pos, trg, actNdx);
	}
	
	private void Set( Vector3 aPos, Vector3 aTrg, int actNdx )
	{
        // A NaN position leaves the object untouched for this frame.
        if ( float.IsNaN(aPos.x) )
		{
			return;
		}
		gameObject.transform.position = aPos;
		

		if ( Rotate )
		{
			gameObject.transform.LookAt(aTrg);
		}
        
        if ( LookToEnd )
        {
            if ( mTime >= LookToEndFrom )
            {
                if ( ! LookToEndWas )
                {
                    LookToEndWas = true;
                }

                // With From 0.5, To 1 and mTime 0.75, ndx is 0.5, halfway from the rotation
                // captured at GoEnd to the end object's rotation. This also overrides any earlier
                // LookAt.
                float ndx = ( mTime - LookToEndFrom ) / ( LookToEndTo - LookToEndFrom );
                gameObject.transform.rotation = Quaternion.Slerp(mBaseRot, mSpline.GetEndObject().transform.rotation, ndx);
            }
            else if ( LookToEndWas )
            {
                // Dropping back below From snaps to the base rotation once, on the first frame it
                // happens.
                LookToEndWas = false;
                gameObject.transform.rotation = mBaseRot;
            }
        }
        else if ( LookToAlongside )
        {
			gameObject.transform.rotation = mSpline.mPoints[actNdx].mRotation;
        }
	}
	
	private float GetDT()
	{
		if (Curve.length > 0)
		{
			// Curve values from 0 to 1 scale the speed between 5% and 100% of the base rate, so
			// the object still moves where the curve reads 0.
			float speedMod = 0.05f + 0.95f * Curve.Evaluate(mTime);
			return Time.deltaTime / mFullTime * speedMod;
		}
        else
        {
            return Time.deltaTime / mFullTime;   
        }
	}
	
	public GameObject GetStartObject()
    {
        return mSpline.GetStartObject();
    }
    
    public void TeleportBegin()
	{
		mState = State.AtHome;
        mTime = 0;  
        Set();
	}
    
    /// <summary>
    /// The parameter mTime shadows the field and is the trip duration in seconds; with an empty
    /// curve the trip lasts exactly that long.
    /// </summary>
    public void GoEnd ( GameObject aReceiver, float mTime )
	{
		if ( mState == State.AtHome )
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
		if ( mTime >= 1 )
		{
			if ( mReceiver != null )
			{
				mReceiver.SendMessage("SplineMoverAtEnd", SendMessageOptions.DontRequireReceiver);
			}
			// After clamping to 1 and placing the object, the rotation is forced to the end
			// object's rotation.
			mTime = 1;
			Set();
			mState = State.AtEnd;
            gameObject.transform.rotation = mSpline.GetEndObject().transform.rotation;
		}
		else
		{
			Set();
		}	
	}
	
	public void GoHome ( GameObject aReceiver, float mTime )
	{
		if ( mState == State.AtEnd )
		{
			mReceiver = aReceiver;
			mFullTime = mTime;
			mState = State.GoingToHome;
		}
	}
	
	private void DoGoToHome()
	{
		mTime -= GetDT();
		if ( mTime <= 0 )
		{
			mTime = 0;
			Set();
			mState = State.AtHome;
			if ( mReceiver != null )
			{
				mReceiver.SendMessage("SplineMoverAtHome", SendMessageOptions.DontRequireReceiver);
			}
			// Arriving home restores the rotation captured at the last GoEnd.
			gameObject.transform.rotation = mBaseRot;
		}
		else
		{
			Set();
		}
	}
	
	public void SetBegining ( Vector3 aPosition )
	{
		mSpline.SetBegining(aPosition);
	}
}
