/*
 * Moves a travel object along a uniform cubic B-spline whose control points are this object's
 * children. Awake collects those children, can cache mResolution samples per control point in
 * mPoints, and puts the travel object on the first sample. Travel or TravelHome starts a run.
 * Update then calls TravelStep each frame, which treats mTime as a position measured in samples
 * and eases the speed up and down. At the last or first sample it calls EndTravel, which snaps the
 * object there and goes idle.
 */
using UnityEngine;

[System.Serializable]
public class TF_Spline : MonoBehaviour
{
	public bool mDrawHelpers;
	public int mResolution;
	public System.Collections.Generic.List<GameObject> mCtrlPoints;
	System.Collections.Generic.List<Vector3> mPoints;
	public GameObject mTravelObject;
	public Vector3 mOffsetVector = new Vector3(0,0,0);
	public float mTravelSpeed;
	public float mTravelAcc;
	float mTime;
	float mSegmentTime;
	float mMaxTravelSpeed;
	/// <summary>
	/// -1 idle, 0 accelerating, 1 cruising at mMaxTravelSpeed, 2 decelerating.
	/// </summary>
	int mTravelState;
	bool mPause;
	float mAccTime;
	/// <summary>
	/// Counts frames spent accelerating; it is reused as the number of samples before the end at
	/// which deceleration starts.
	/// </summary>
	int mSpeedStepCntr;
	bool mBack;
	public Transform mTargetTr;
	public Transform mStartTr;
	public bool mPreCalc;
	public bool mSinMove;
	public float mBaseY;
	public float mSinTime;
	public float mSinMoveMag;
	
	public TF_Spline ()
	{
		mResolution = 50;
		mCtrlPoints = new System.Collections.Generic.List<GameObject>();
		mPoints = new System.Collections.Generic.List<Vector3>();
		mTravelSpeed = 1f;
		mTravelAcc = 0.1f;
		mTravelState = -1;
		mPreCalc = true;
	}

	public virtual void Awake ()
	{
		// Captures the inspector speed as the cruise limit, because Travel resets mTravelSpeed to
		// 0.
		mMaxTravelSpeed = mTravelSpeed;
		mCtrlPoints.Clear();
		foreach (Transform lTransform in gameObject.transform)
		{
			mCtrlPoints.Add(lTransform.gameObject);
		}
		if (mPreCalc)
			PreCalc();
		AlignTravelObject();
	}
	
	public virtual void AlignTravelObject ()
	{
		if (mTravelObject)
			mTravelObject.transform.position = GetPoint(0);
	}

	
	public virtual bool IsAtHome ()
	{
		float lEps = Vector3.Distance(mTravelObject.transform.position, GetPoint(0));
		if (lEps<0.1f)
			return true;
		return false;
	}
	
	public virtual bool IsAtTarget ()
	{
		float lEps = Vector3.Distance(mTravelObject.transform.position, GetPoint(GetPointsNum()-1));
		if (lEps<0.1f)
			return true;
		return false;
	}
	
	public virtual void TravelStep (float aTime)
	{
		if (mTravelObject)
		{
			// Dividing mTime by the per-sample time gives the current sample and the fraction
			// toward the next one. With mSegmentTime 0.01 and mTime 0.125, lSegment is 12 and lT
			// is about 0.5. lRT is the progress over the whole path.
			int lSegment = (int)(mTime/mSegmentTime);
			float lT = mTime - mSegmentTime*lSegment;
			lT /= mSegmentTime;
			float lRT = mTime/(mSegmentTime*GetPointsNum());
			bool lApplySin = false;
			float lVal = 0;
			// With both start and target transforms, the rotation blends between them by
			// whole-path progress. Otherwise the object faces the next sample until it is near the
			// end, with a fixed extra rotation applied after LookAt.
			if (mStartTr && mTargetTr)
				mTravelObject.transform.rotation = Quaternion.Lerp(mStartTr.rotation, mTargetTr.rotation, lRT);
			else if (lSegment+1<GetPointsNum()-2)
			{
				mTravelObject.transform.LookAt(GetPoint(lSegment+1), new Vector3(0,1f,0));
				mTravelObject.transform.Rotate(new Vector3(270,180,0));
				if (mSinMove)
				{
					mSinTime += Time.deltaTime*1.5f;
					float lA = Mathf.Sin(mSinTime)*mSinMoveMag;
					// lA swings within ±mSinMoveMag, and its sine gives a local Y offset between
					// -1 and 1 around mBaseY, written at the end of the step.
					lVal = mBaseY+Mathf.Sin(lA);
					lApplySin = true;
				}
			}
				
			if (!mBack)
			{
				// Forward runs stop one sample short of the last and let EndTravel snap onto it.
				if (lSegment+1<GetPointsNum()-1)
					mTravelObject.transform.position = Vector3.Lerp(GetPoint(lSegment), GetPoint(lSegment+1), lT)+mOffsetVector;
				else
				{
					EndTravel();
					return;
				}
				// Deceleration begins once fewer samples remain than there were frames spent
				// accelerating.
				if (lSegment+1>(GetPointsNum()-mSpeedStepCntr))
						mTravelState = 2;
			}
			else
			{
				// The int cast truncates toward zero, so lSegment only goes negative once mTime is
				// at or below -mSegmentTime.
				if (lSegment>=0)
					mTravelObject.transform.position = Vector3.Lerp(GetPoint(lSegment), GetPoint(lSegment+1), lT)+mOffsetVector;
				else
				{
					EndTravel();
					return;
				}
				if (lSegment<mSpeedStepCntr)
						mTravelState = 2;
			}
			if (lApplySin)
				mTravelObject.transform.localPosition = new Vector3(mTravelObject.transform.localPosition.x,lVal,mTravelObject.transform.localPosition.z);
			if (mTravelState==0)
			{
				mAccTime += Time.deltaTime;
				// Lerp clamps its factor, so full speed arrives when mTravelAcc*mAccTime reaches
				// 1, for example after 10 seconds with the default 0.1.
				mTravelSpeed = Mathf.Lerp(0, mMaxTravelSpeed, mTravelAcc*mAccTime);
				if (mTravelSpeed>=mMaxTravelSpeed)
				{
					mTravelSpeed = mMaxTravelSpeed;
					mTravelState = 1;
					mAccTime = 0;
				}
				else
					mSpeedStepCntr++;					
			}
			if (mTravelState==2)
			{
				mAccTime += Time.deltaTime;
				mTravelSpeed = Mathf.Lerp(mMaxTravelSpeed, mMaxTravelSpeed*0.05f, mTravelAcc*mAccTime);
			}
			mTime += aTime*mTravelSpeed;
		}
	}
	
	public virtual float GetFullTime ()
	{
		return mSegmentTime*GetPointsNum();
	}
	
	public virtual float GetTime ()
	{
		return mTime;
	}
	
	public virtual void Update ()
	{
		if (mTravelState<0 || mPause || Time.timeScale==0)
			return;
		float lTime = Time.deltaTime;
		if (mBack)
			lTime *= -1;
		TravelStep(lTime);
	}
	
	public virtual void PauseTravel ()
	{
		mPause = true;
	}
	
	public virtual void ContinueTravel ()
	{
		mPause = false;
	}
	
	public virtual void EndTravel ()
	{
		if (mBack)
			mTravelObject.transform.position = GetPoint(0);
		else
			mTravelObject.transform.position = GetPoint(GetPointsNum()-1);
		// Clamping keeps mTime within the path, so TravelHome, which keeps mTime, runs back from a
		// valid sample.
		mTime = Mathf.Clamp(mTime, 0, GetFullTime());
		mBack = false;
		mTravelState = -1;
	}
	
	public virtual void RestartTravel ()
	{
		mTime = 0;
	}
	
	public virtual void Travel (bool aSinMove)
	{
		mTravelState = 0;
		// Each sample takes 0.01 s at speed 1. For example, 5 control points at resolution 50 give
		// 250 samples and a full time of 2.5.
		mSegmentTime = 0.01f;
		mTravelSpeed = 0;
		mSpeedStepCntr = 0;
		mAccTime = 0;
		mSinMove = aSinMove;
		if (mSinMove)
		{
			mSinMoveMag = 3+Random.value*0.5f;
			mBaseY = mTravelObject.transform.localPosition.y;
		}
	}
	
	public virtual void Travel (GameObject aObject, bool aSinMove)
	{
		mTravelObject = aObject;
		Travel(aSinMove);
	}
	
	public virtual void TravelHome ()
	{
		mBack = true;
		Travel(false);
	}
	
	/// <summary>
	/// Evaluates the uniform cubic B-spline basis over control points aActCtrl-1 to aActCtrl+2; the
	/// g weights sum to 6, hence the division. Near either end, end points are repeated to pull the
	/// curve toward them, and at least two control points are needed. At t 0.5 the weights are
	/// 0.125, 2.875, 2.875 and 0.125, and t runs from 0 to (mResolution-1)/mResolution.
	/// </summary>
	public virtual Vector3 CalcPoint (int aActCtrl, int aActRes)
	{
		Vector3 lV;
		lV = default(Vector3);
		Vector3[] lS = new Vector3[4];
		if (aActCtrl==0)
		{
			lS[0] = mCtrlPoints[aActCtrl].transform.position;
			lS[1] = mCtrlPoints[aActCtrl].transform.position;
			lS[2] = mCtrlPoints[aActCtrl+1].transform.position;
			lS[3] = mCtrlPoints[Mathf.Min(aActCtrl+2, mCtrlPoints.Count-1)].transform.position;
		}
		else if (aActCtrl==(mCtrlPoints.Count-2))
		{
			lS[0] = mCtrlPoints[aActCtrl-1].transform.position;
			lS[1] = mCtrlPoints[aActCtrl].transform.position;
			lS[2] = mCtrlPoints[aActCtrl+1].transform.position;
			lS[3] = mCtrlPoints[aActCtrl+1].transform.position;
		}
		else if (aActCtrl==(mCtrlPoints.Count-1))
		{
			lS[0] = mCtrlPoints[aActCtrl-1].transform.position;
			lS[1] = mCtrlPoints[aActCtrl].transform.position;
			lS[2] = mCtrlPoints[aActCtrl].transform.position;
			lS[3] = mCtrlPoints[aActCtrl].transform.position;
		}
		else
		{
			int lCntr = 0;
			for (;lCntr<4;lCntr++)
			{
				int lCurr = aActCtrl+(lCntr-1);
				lS[lCntr] = mCtrlPoints[lCurr].transform.position;
			}
		}
		
		float lT = aActRes;
		float lN = mResolution;
		float lDT = lT/lN;
		
		float g1 = 1-3*lDT+3*Mathf.Pow(lDT,2)-Mathf.Pow(lDT,3);
		float g2 = 4-6*Mathf.Pow(lDT,2)+3*Mathf.Pow(lDT,3);
		float g3 = 1+3*lDT+3*Mathf.Pow(lDT,2)-3*Mathf.Pow(lDT,3);
		float g4 = Mathf.Pow(lDT,3);
		
		lV.x = (g1*lS[0].x+g2*lS[1].x+g3*lS[2].x+g4*lS[3].x)/6;
		lV.y = (g1*lS[0].y+g2*lS[1].y+g3*lS[2].y+g4*lS[3].y)/6;
		lV.z = (g1*lS[0].z+g2*lS[1].z+g3*lS[2].z+g4*lS[3].z)/6;
		
		return lV;
		
	}
	
	/// <summary>
	/// Appends samples one control point at a time, so sample i belongs to control point i /
	/// mResolution, the same split that GetPoint uses.
	/// </summary>
	public virtual void PreCalc ()
	{
		for (int lCcnt=0; lCcnt<mCtrlPoints.Count; lCcnt++)
		{
			for (int lCnt=0; lCnt<mResolution; lCnt++)
			{
				Vector3 lVec;
				lVec = default(Vector3);
				lVec = CalcPoint(lCcnt, lCnt);
				mPoints.Add(lVec);
			}
		}
	}
	
	public virtual Vector3 GetPoint (int aIndex)
	{
		Vector3 lPoint;
		if (mPoints.Count==0)
		{
			// The uncached lookup splits the index: at resolution 50, index 137 is control point
			// 2, sample 37. Out-of-range indices are clamped to the first or last sample, while
			// the cached path does no clamping.
			int lCt = aIndex/mResolution;
			int lCo = aIndex%mResolution;
			if (lCt>=mCtrlPoints.Count)
			{
				lCt = mCtrlPoints.Count-1;
				lCo = mResolution-1;
			}
			if (lCt<0)
			{
				lCt = 0;
				lCo = 0;
			}
			lPoint = CalcPoint(lCt, lCo);
		}
		else
		{
			lPoint = mPoints[aIndex];
		}
		return lPoint;
	}
	
	public virtual int GetPointsNum ()
	{
		return mCtrlPoints.Count*mResolution;
	}
	
	public virtual void OnDrawGizmos ()
	{
		if (!mDrawHelpers)
			return;
		// Draws the control points as spheres with the ends tinted blue, plus a faint polyline
		// through them and the sampled curve; at least one control point is required.
		Vector3 lS = mCtrlPoints[0].transform.position;
		Vector3 lL = mCtrlPoints[0].transform.position;
		for (int lCit=0; lCit<mCtrlPoints.Count; lCit++)
		{
			if (lCit==0 || lCit==(mCtrlPoints.Count-1))
				Gizmos.color = new Color(0.3f, 0.3f, 0.9f, 0.85f);
			else
				Gizmos.color = Color.white;
			Gizmos.DrawSphere(mCtrlPoints[lCit].transform.position, 0.45f);
			Gizmos.color = new Color(0.8f, 0.8f, 0.8f, 0.5f);
			Gizmos.DrawLine(lS, mCtrlPoints[lCit].transform.position);
			lS = mCtrlPoints[lCit].transform.position;
			for (int lCnt=0; lCnt<mResolution; lCnt++)
			{
				Gizmos.color = new Color(0.8f, 0.8f, 0.8f, 0.9f);
				Vector3 lV = CalcPoint(lCit, lCnt);
				Gizmos.DrawLine(lL, lV);
				lL = lV;
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
