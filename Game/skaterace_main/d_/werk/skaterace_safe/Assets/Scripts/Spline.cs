/*
 * Builds a sampled path from the object's child control points. Each segment between neighbouring
 * points is sampled with a uniform cubic B-spline into PointInfo entries holding position, slerped
 * rotation and running length. Awake gathers the children and calls PreCalc, and SetBegining
 * reruns PreCalc after moving the first point. GetPosition maps a normalised 0..1 distance onto
 * the samples through GetPoints.
 */
using UnityEngine;
using System.Collections.Generic;


public class PointInfo
{
    public Vector3 mPosition;
    public Quaternion mRotation;

    public float mLength;
    /// <summary>
    /// Running length from the first sample up to this one; it never decreases along the list,
    /// which GetPoints relies on.
    /// </summary>
    public float mSumLength;

    /// <summary>
    /// Index of the control point whose segment produced this sample.
    /// </summary>
    public int mCtrlPoint;
}

public class Spline : MonoBehaviour
{
    public List<GameObject> mCtrlPoints = new List<GameObject>();
    public List<PointInfo> mPoints = new List<PointInfo>();

    public float StepLength = 0.2f;

    /// <summary>
    /// Sample count per control point, kept so gizmo drawing matches PreCalc.
    /// </summary>
    private List<int> mCtrlResolutions = new List<int>();

    public bool mDrawHelpers;

    /// <summary>
    /// Divisor for CalcPoint's parameter; PreCalc overwrites it per segment, so the inspector value
    /// only survives when there is a single control point.
    /// </summary>
    public int mResolution = 50;

    private float mLength;

    // Use this for initialization
    void Awake()
    {
        // Control points are the direct children in hierarchy order, skipping any named Root.
        mCtrlPoints.Clear();

        foreach (Transform child in gameObject.transform)
        {
            if (child.gameObject.name != "Root")
            {
                mCtrlPoints.Add(child.gameObject);
            }
        }

        PreCalc();
    }

    /// <summary>
    /// Evaluates sample aActRes of segment aActCtrl with s = aActRes / mResolution, so s runs from
    /// 0 up to but not including 1. Near the ends, missing neighbours are replaced by repeated end
    /// points.
    /// </summary>
    Vector3 CalcPoint(int aActCtrl, int aActRes)
    {
        Vector3 finalPos = new Vector3(0.0f, 0.0f, 0.0f);

        // 4 bestämmer 3e-ordningens kurva. ändra för raka kurvor.
        Vector3[] p = new Vector3[4];

        // Calc from nearby points
        if (aActCtrl == 0)
        {
            p[0] = mCtrlPoints[aActCtrl].transform.position;
            p[1] = mCtrlPoints[aActCtrl].transform.position;

            // At s=0 the weights are 1,4,1,0 over six. With p0..p2 all on the first control point,
            // the very first sample lands exactly on it.
            if (aActRes == 0)
                p[2] = mCtrlPoints[aActCtrl].transform.position;
            else
                p[2] = mCtrlPoints[aActCtrl + 1].transform.position;

            // Min keeps the index in range when there are only two control points.
            p[3] = mCtrlPoints[Mathf.Min(aActCtrl + 2, mCtrlPoints.Count - 1)].transform.position;
        }
        else if (aActCtrl == mCtrlPoints.Count - 2)
        {
            p[0] = mCtrlPoints[aActCtrl - 1].transform.position;
            p[1] = mCtrlPoints[aActCtrl].transform.position;
            p[2] = mCtrlPoints[aActCtrl + 1].transform.position;
            p[3] = mCtrlPoints[aActCtrl + 1].transform.position;
        }
        else if (aActCtrl == mCtrlPoints.Count - 1)
        {
            p[0] = mCtrlPoints[aActCtrl - 1].transform.position;
            p[1] = mCtrlPoints[aActCtrl].transform.position;
            p[2] = mCtrlPoints[aActCtrl].transform.position;
            p[3] = mCtrlPoints[aActCtrl].transform.position;
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                p[i] = mCtrlPoints[aActCtrl + (i - 1)].transform.position;
            }
        }

        // Calculate a point
        float t = aActRes;
        float d = mResolution;

        float s = t / d;
        float s2 = s * s;
        float s3 = s2 * s;
        // Uniform cubic B-spline basis: h1=(1-s)^3, h2=3s^3-6s^2+4, h3=-3s^3+3s^2+3s+1 and h4=s^3.
        // They always sum to 6, hence the division; at s=0.5 they are 1/8, 23/8, 23/8 and 1/8.
        float h1 = 1.0f - 3.0f * s + 3.0f * s2 - s3;
        float h2 = 4.0f - 6.0f * s2 + 3.0f * s3;
        float h3 = 1.0f + 3.0f * s + 3.0f * s2 - 3.0f * s3;
        float h4 = s3;
        finalPos.x = (h1 * p[0].x + h2 * p[1].x + h3 * p[2].x + h4 * p[3].x) / 6.0f;
        finalPos.y = (h1 * p[0].y + h2 * p[1].y + h3 * p[2].y + h4 * p[3].y) / 6.0f;
        finalPos.z = (h1 * p[0].z + h2 * p[1].z + h3 * p[2].z + h4 * p[3].z) / 6.0f;

        return (finalPos);
    }

    /// <summary>
    /// The first sample copies the first control point's rotation. Later samples slerp toward the
    /// next control point's rotation, and the last control point keeps its own.
    /// </summary>
    Quaternion CalcRot(int aActCtrl, int aActRes, int sumRes)
    {
        Quaternion finalRot = Quaternion.identity;

        if (mPoints.Count == 0)
        {
            finalRot = mCtrlPoints[aActCtrl].transform.rotation;
        }
        else
        {
            Quaternion qBefore = mCtrlPoints[aActCtrl].transform.rotation;
            Quaternion qAfter = mCtrlPoints[aActCtrl].transform.rotation;

            if (aActCtrl < mCtrlPoints.Count - 1)
            {
                qAfter = mCtrlPoints[aActCtrl + 1].transform.rotation;
            }

            // Fraction aActRes / sumRes; for example, sample 4 of 16 is a quarter of the way.
            finalRot = Quaternion.Slerp(qBefore, qAfter, ((1.0f / sumRes) * aActRes));

        }

        return (finalRot);

    }

    /// <summary>
    /// Rebuilds mCtrlResolutions and mPoints from the current control point positions, then fills
    /// in lengths; it needs at least one control point for mPoints[0] to exist.
    /// </summary>
    void PreCalc()
    {
        mCtrlResolutions.Clear();

        mPoints.Clear();

        for (int ctrl = 0; ctrl < mCtrlPoints.Count; ctrl++)
        {
            // The last control point keeps the previous segment's count.
            int sumResolution = mResolution;

            if (ctrl < mCtrlPoints.Count - 1)
            {
                // Rounded distance / StepLength with a minimum of 2; for example, 3.1 units at 0.2
                // gives 15.5 + 0.5, which truncates to 16 samples.
                sumResolution = (int)((mCtrlPoints[ctrl + 1].transform.position - mCtrlPoints[ctrl].transform.position).magnitude / StepLength + 0.5f);
                if (sumResolution < 2)
                {
                    sumResolution = 2;
                }
            }

            // Must be set before CalcPoint, which divides by mResolution.
            mResolution = sumResolution;

            mCtrlResolutions.Add(mResolution);

            for (int i = 0; i < mResolution; i++)
            {
                Vector3 pos = CalcPoint(ctrl, i);
                Quaternion rot = CalcRot(ctrl, i, mResolution);

                PointInfo info = new PointInfo();
                info.mPosition = pos;
                info.mRotation = rot;
                info.mCtrlPoint = ctrl;

                mPoints.Add(info);
            }
        }

        mLength = 0.0f;

        mPoints[0].mLength = 0.0f;
        mPoints[0].mSumLength = 0.0f;

        // Each sample gets its distance along the path, and mLength ends as the total.
        for (int i = 1; i < mPoints.Count; i++)
        {
            mPoints[i].mLength = (mPoints[i].mPosition - mPoints[i - 1].mPosition).magnitude;

            mLength += mPoints[i].mLength;
            mPoints[i].mSumLength = mLength;
        }
    }

    /// <summary>
    /// Draws the control polygon and the sampled curve in the editor, falling back to 50 samples
    /// per segment before PreCalc has run. It also rewrites mResolution as it goes.
    /// </summary>
    void OnDrawGizmos()
    {
        if (mDrawHelpers == false)
            return;

        Gizmos.color = new Color(0.3f, 0.3f, 0.9f, 0.85f);

        Vector3 oldP = mCtrlPoints[0].transform.position;

        Vector3 prevRes = mCtrlPoints[0].transform.position;

        for (int ctrl = 0; ctrl < mCtrlPoints.Count; ctrl++)
        {
            Gizmos.DrawLine(oldP, mCtrlPoints[ctrl].transform.position);
            Gizmos.DrawSphere(mCtrlPoints[ctrl].transform.position, 0.2f);

            oldP = mCtrlPoints[ctrl].transform.position;

            int sumResolution = 50;

            if (mCtrlResolutions != null && mCtrlResolutions.Count > 0)
            {
                sumResolution = mCtrlResolutions[ctrl];
            }

            for (int i = 0; i < sumResolution; i++)
            {
                mResolution = sumResolution;

                Gizmos.color = new Color(0.8f, 0.8f, 0.8f, 0.9f);

                Vector3 p = CalcPoint(ctrl, i);

                Gizmos.DrawLine(prevRes, p);
                prevRes = p;

                Gizmos.DrawSphere(p, 0.02f);
            }
        }
    }

    public GameObject GetEndObject()
    {
        return (mCtrlPoints[mCtrlPoints.Count - 1]);
    }

    public GameObject GetStartObject()
    {
        return (mCtrlPoints[0]);
    }

    public GameObject GetActObject(int actNdx)
    {
        int pos = mPoints[actNdx].mCtrlPoint;
        return (mCtrlPoints[pos]);
    }

    /// <summary>
    /// Control point after the one owning sample actNdx, clamped at the last; GetPreviousObject
    /// clamps at the first the same way.
    /// </summary>
    public GameObject GetNextObject(int actNdx)
    {
        int pos = mPoints[actNdx].mCtrlPoint;
        pos++;

        if (pos > mCtrlPoints.Count - 1)
        {
            pos = mCtrlPoints.Count - 1;
        }

        return (mCtrlPoints[pos]);
    }

    public GameObject GetPreviousObject(int actNdx)
    {
        int pos = mPoints[actNdx].mCtrlPoint;
        pos--;

        if (pos < 0)
        {
            pos = 0;
        }

        return (mCtrlPoints[pos]);
    }

    /// <summary>
    /// Returns the point at fraction aTime of total length, with actNdx set to the segment's start
    /// sample. aTarget is that point plus a local direction that blends the current and next sample
    /// steps by delta. Within the last three samples only the current step is used, keeping ndx + 2
    /// in range.
    /// </summary>
    public Vector3 GetPosition(float aTime, out Vector3 aTarget, out int actNdx)
    {
        Vector3 position;
        float delta;
        int ndx;

        GetPoints(aTime, out ndx, out delta);

        position = Vector3.Lerp(mPoints[ndx].mPosition, mPoints[ndx + 1].mPosition, delta);

        if (ndx >= mPoints.Count - 3)
        {
            aTarget = position + mPoints[ndx + 1].mPosition - mPoints[ndx].mPosition;
        }
        else
        {
            aTarget = position + Vector3.Lerp(mPoints[ndx + 1].mPosition - mPoints[ndx].mPosition, mPoints[ndx + 2].mPosition - mPoints[ndx + 1].mPosition, delta);
        }

        actNdx = ndx;

        return (position);
    }

    /// <summary>
    /// Finds the sample pair around l = mLength * aTime. A proportional guess is walked until
    /// mPoints[ndx-1].mSumLength &lt;= l &lt;= mPoints[ndx].mSumLength, then stepped back one. For
    /// sums 0,1,2,3 at aTime 0.5: l=1.5, guess 1, walk to 2, ndx=1 and delta=0.5.
    /// </summary>
    void GetPoints(float aTime, out int aNdx, out float aDelta)
    {
        if (aTime < 0.0f) aTime = 0.0f;
        else if (aTime > 1.0f) aTime = 1.0f;

        float l = mLength * aTime;

        int ndx = (int)((mPoints.Count - 2) * aTime);

        // Index 0 is skipped so ndx-1 stays valid during the walk.
        if (ndx < 1)
            ndx = 1;

        while (true)
        {
            if (mPoints[ndx].mSumLength >= l)
            {
                if (mPoints[ndx - 1].mSumLength <= l)
                {
                    ndx--;

                    break;
                }
                else
                {
                    ndx--;
                }

            }
            else
            {
                ndx++;
            }
        } // while

        aNdx = ndx;
        aDelta = (l - mPoints[ndx].mSumLength) / (mPoints[ndx + 1].mSumLength - mPoints[ndx].mSumLength);
    }

    /// <summary>
    /// Moves the first control point and rebuilds every sample, since all cached PointInfo data
    /// depends on it.
    /// </summary>
    public void SetBegining(Vector3 aPosition)
    {
        mCtrlPoints[0].transform.position = aPosition;

        PreCalc();
    }
}
