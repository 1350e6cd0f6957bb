using UnityEngine;

// On each boost panel: slides the panel between its home (its local position when added) and home + DeltaPosition,
// tells Receiver "OnAtTarget"(ID) / "OnAtHome"(ID) on arrival, and hands the panel's NGUI click and press on to
// Receiver as "OnTWPressed"(ID) and "OnTWPressToScroll"(pressed).
public class TF_Tween : MonoBehaviour
{
    private enum State
    {
        AtHome,
        ToTarget,
        AtTarget,
        ToHome
    }

    public GameObject Receiver;
    public int ID;
    public long mUserInt;
    public float mTime = 0.25f;

    public Vector3 DeltaPosition { get; set; }

    private State mState = State.AtHome;
    private Vector3 mHome;
    private Vector3 mFrom;
    private float mDelay;
    private float mT;

    void Awake()
    {
        // Home is taken once here. DeltaPosition and ToHome always count from it, not from where
        // the panel is later.
        mHome = transform.localPosition;
    }

    public void DelayedToTarget(float aDelay)
    {
        Go(State.ToTarget, aDelay);
    }

    public void ToHome(float aDelay)
    {
        Go(State.ToHome, aDelay);
    }

    public bool IsAtTarget()
    {
        return mState == State.AtTarget;
    }

    private void Go(State aState, float aDelay)
    {
        // Starting from the current position lets a reversed call carry on smoothly. Arrival is
        // reported again even if the panel was already there.
        mFrom = transform.localPosition;
        mDelay = aDelay;
        mT = 0f;
        mState = aState;
    }

    void Update()
    {
        if (mState != State.ToTarget && mState != State.ToHome)
        {
            return;
        }
        // The frame that finishes the delay does no movement.
        if (mDelay > 0f)
        {
            mDelay -= Time.deltaTime;
            return;
        }
        Vector3 to = (mState == State.ToTarget) ? mHome + DeltaPosition : mHome;
        // With mTime 0.25 at 60 fps the slide takes about 15 frames.
        mT += Time.deltaTime / mTime;
        if (mT < 1f)
        {
            // Sine ease-out: at mT 0.5 the panel has covered sin(45°) ≈ 0.71 of the way.
            transform.localPosition = Vector3.Lerp(mFrom, to, Mathf.Sin(mT * Mathf.PI * 0.5f));
            return;
        }
        // Snapping makes the end position exact however far mT went past 1.
        transform.localPosition = to;
        if (mState == State.ToTarget)
        {
            mState = State.AtTarget;
            Receiver.SendMessage("OnAtTarget", ID, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            mState = State.AtHome;
            Receiver.SendMessage("OnAtHome", ID, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnClick()
    {
        Receiver.SendMessage("OnTWPressed", ID, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress(bool aPressed)
    {
        Receiver.SendMessage("OnTWPressToScroll", aPressed, SendMessageOptions.DontRequireReceiver);
    }
}
