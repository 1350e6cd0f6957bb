using UnityEngine;

// The neon camera's path to the shooting gallery and back. CCPNode 0 is the pose the camera had when GoEnd was called,
// the others are the control points mPathObj (world poses); a trip takes the given time, and the receiver gets
// "CCPManAtEnd" / "CCPManAtHome" when the camera arrives.
public class ZSGKACCPMan : MonoBehaviour
{
    /// <summary>
    /// Calls are ignored unless the state matches, so GoEnd works only from AtHome and GoHome only
    /// from AtEnd.
    /// </summary>
    private enum State
    {
        AtHome,
        GoingToEnd,
        AtEnd,
        GoingToHome
    }

    public GameObject[] mPathObj = new GameObject[0];

    private CCPNode[] mCCPNode;
    private State mState = State.AtHome;
    private GameObject mReceiver;
    private float mFullTime;
    private float mTime;    // 0 at home, 1 at the end
    private float mLength;

    private void Init(Vector3 aHomePos, Quaternion aHomeRot)
    {
        mCCPNode = new CCPNode[mPathObj.Length + 1];
        mCCPNode[0] = new CCPNode(aHomePos, aHomeRot);
        mLength = 0f;
        for (int i = 1; i < mCCPNode.Length; i++)
        {
            CCPNode node = new CCPNode(mPathObj[i - 1].transform.position, mPathObj[i - 1].transform.rotation);
            node.mDistance = (node.mPos - mCCPNode[i - 1].mPos).magnitude;
            node.mFullDistance = mCCPNode[i - 1].mFullDistance + node.mDistance;
            mLength = node.mFullDistance;
            mCCPNode[i] = node;
        }
    }

    public void GoEnd(GameObject aReceiver, float aTime)
    {
        if (mState == State.AtHome)
        {
            // The current camera pose becomes node 0, so the return trip ends wherever the camera
            // was when GoEnd was called.
            Init(transform.position, transform.rotation);
            mReceiver = aReceiver;
            mFullTime = aTime;
            mTime = 0f;
            mState = State.GoingToEnd;
        }
    }

    public void GoHome(GameObject aReceiver, float aTime)
    {
        if (mState == State.AtEnd)
        {
            // GoHome reuses the nodes built by GoEnd and runs mTime from 1 back down to 0.
            mReceiver = aReceiver;
            mFullTime = aTime;
            mTime = 1f;
            mState = State.GoingToHome;
        }
    }

    // Reads the control points again, keeps the home pose, and takes the camera as standing at the end.
    public void ForceReInit()
    {
        if (mCCPNode == null)
        {
            Init(transform.position, transform.rotation);
        }
        else
        {
            // Keeps the home pose from the earlier Init, because the camera now stands at the end
            // and is not home.
            Init(mCCPNode[0].mPos, mCCPNode[0].mRot);
        }
        mTime = 1f;
        mState = State.AtEnd;
    }

    void Update()
    {
        if (mState == State.GoingToEnd)
        {
            // A zero aTime makes this step infinite, so the trip finishes on the first frame with
            // a positive deltaTime.
            mTime += Time.deltaTime / mFullTime;
            if (mTime >= 1f)
            {
                mTime = 1f;
                // Set is called with mTime clamped first, so the last pose is exactly the end
                // node.
                Set();
                mState = State.AtEnd;
                if (mReceiver != null)
                {
                    mReceiver.SendMessage("CCPManAtEnd", SendMessageOptions.DontRequireReceiver);
                }
                return;
            }
            Set();
        }
        else if (mState == State.GoingToHome)
        {
            mTime -= Time.deltaTime / mFullTime;
            if (mTime <= 0f)
            {
                mTime = 0f;
                Set();
                mState = State.AtHome;
                if (mReceiver != null)
                {
                    mReceiver.SendMessage("CCPManAtHome", SendMessageOptions.DontRequireReceiver);
                }
                return;
            }
            Set();
        }
    }

    private void Set()
    {
        // Smoothstep easing, 3m² − 2m³. For example, m = 0.25 gives 0.15625 and m = 0.5 gives 0.5.
        float t = mTime * mTime * (3f - 2f * mTime);
        if (mCCPNode.Length == 1)
        {
            transform.position = mCCPNode[0].mPos;
            transform.rotation = mCCPNode[0].mRot;
            return;
        }
        float dist = t * mLength;
        int i = 1;
        // Finds the first node whose cumulative distance reaches dist. The search stops at the
        // last node, so the full length maps onto the last segment.
        while (i < mCCPNode.Length - 1 && mCCPNode[i].mFullDistance < dist)
        {
            i++;
        }
        CCPNode node = mCCPNode[i];
        // This is the fraction along segment i. For example, mFullDistance 10, mDistance 4 and
        // dist 8 give 1 − 2/4 = 0.5. A zero-length segment falls back to t so there is no division
        // by zero.
        float f = (node.mDistance > 0f) ? 1f - (node.mFullDistance - dist) / node.mDistance : t;
        transform.position = Vector3.Lerp(mCCPNode[i - 1].mPos, node.mPos, f);
        transform.rotation = Quaternion.Slerp(mCCPNode[i - 1].mRot, node.mRot, f);
    }
}
