/*
 * Slides a jackpot panel up into view while DGame.mIsProgressiveJackpot is set and back down when
 * it clears, driven by a four-state machine that Update advances each frame. It also counts the
 * shown number up toward the last value given to SetJackpot. SetJackpot sets the target and may
 * snap the shown value near it, Update moves and counts, and SetValue writes the label.
 */
using UnityEngine;

public class JackpotUI : MonoBehaviour
{

    enum State
    {
        Out,
        GoIn,
        In,
        GoOut,
    }



    /// <summary>
    /// Public and static, so every instance shares it; it is the local Y where the panel rests when
    /// fully in.
    /// </summary>
    public static float mYIn = 100f;

    static readonly float mYOut = 0f;
    /// <summary>
    /// Slide speed in local units per second, so moving from 0 to 100 takes about 0.71 s.
    /// </summary>
    static readonly float mStep = 140f;

    GameObject mJPRoot;
    GameObject mJPNumber;

    float mActValue;
    float mTargetValue;
    State mState;

    void Start()
    {
        mJPRoot = MyTools.FindObjectReq(gameObject, "JPRoot");
        mJPNumber = MyTools.FindObjectReq(gameObject, "Label_Number");

        mActValue = mTargetValue = 0;
        mState = State.Out;

    }

    void Update()
    {
        // Keeps the root's active flag in step with the state: hidden only in Out, shown in every
        // other state.
        if (mJPRoot.activeSelf)
        {
            if (mState == State.Out)
            {
                mJPRoot.SetActive(false);

            }
        }
        else
        {
            if (mState != State.Out)
            {
                mJPRoot.SetActive(true);
            }
        }


        switch (mState)
        {
            case State.Out:
                // The panel stays out until there is a positive shown value, which SetJackpot
                // provides.
                if (DGame.mIsProgressiveJackpot && mActValue > 0)
                {
                    mState = State.GoIn;
                }
                break;

            case State.GoIn:
                if (DGame.mIsProgressiveJackpot)
                {
                    // in it's way
                    Vector3 pos = mJPRoot.transform.localPosition;
                    pos.y += mStep * Time.deltaTime;
                    // Clamping stops a long frame from carrying the panel past its resting height.
                    if (pos.y >= mYIn)
                    {
                        pos.y = mYIn;
                        mState = State.In;
                    }
                    mJPRoot.transform.localPosition = pos;
                }
                else
                {
                    mState = State.GoOut;
                }
                break;


            case State.In:
                if (!DGame.mIsProgressiveJackpot)
                {
                    mState = State.GoOut;
                }
                break;

            case State.GoOut:
                if (DGame.mIsProgressiveJackpot)
                {
                    // A GoOut that sees the flag again reverses only if there is a value to show.
                    if (mActValue > 0)
                    {
                        mState = State.GoIn;
                    }
                }
                else
                {
                    // out it's way
                    Vector3 pos = mJPRoot.transform.localPosition;
                    pos.y -= mStep * Time.deltaTime;
                    if (pos.y <= mYOut)
                    {
                        pos.y = mYOut;
                        mState = State.Out;
                    }
                    mJPRoot.transform.localPosition = pos;
                }
                break;

        }

        // Counting runs only while the panel is not Out. The step depends on the remaining gap and
        // is applied per frame, not per second; for example, a gap of 300 adds 1 each frame.
        if ((mState != State.Out) && (mActValue < mTargetValue))
        {
            float diff = mTargetValue - mActValue;
            if (diff < 5)
            {
                mActValue += 0.01f;
            }
            else if (diff < 50)
            {
                mActValue += 0.1f;
            }
            else if (diff < 500)
            {
                mActValue += 1;
            }
            else if (diff < 5000)
            {
                mActValue += 10;
            }
            else
            {
                mActValue += 100;
            }
            // Large steps near the end could overshoot, so the value is clamped to the target.
            if (mActValue > mTargetValue)
            {
                mActValue = mTargetValue;
            }
            SetValue();
        }

    }

    public void SetJackpot(float aValue)
    {
        if (DGame.mIsProgressiveJackpot)
        {
            if (mState == State.Out || mState == State.GoOut)
            {
                mState = State.GoIn;
            }
            mTargetValue = aValue;
            // When the first value arrives or the target drops, the value snaps to 5 below it. For
            // example, a target of 1000 from 0 shows 995; the gap of 5 is not under 5, so it
            // climbs 0.1 per frame and arrives in 50 frames.
            if (mActValue == 0 || mActValue > mTargetValue)
            {
                mActValue = mTargetValue - 5;
                SetValue();
            }
        }
    }


    void SetValue()
    {
        // The "N" format uses the current culture's group separators and two decimals.
        string str = mActValue.ToString("N");
        MyTools.SetLabel(mJPNumber, str);
    }

}
