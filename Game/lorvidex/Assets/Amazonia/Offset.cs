/*
 * Slides its object between its base local position and base plus mOffset, reporting the start and
 * end of each move to DGame's slot zoom calls. GoOut and GoBase also start from a move in the
 * opposite direction, so a move can reverse midway.
 */
using UnityEngine;

public class Offset : MonoBehaviour {

	public enum State {
		Base,
		GoOut,
		Out,
		GoBase,
	};

	public Vector3 mOffset;

	State mState;
	float mTime;
	float mPrevTime;

	public float mSpeed = 1.0f;

	// Use this for initialization
	void Start () {
		mState = State.Base;
		mPrevTime = mTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		switch (mState)
		{
		case State.GoOut:
			mTime += Time.deltaTime * mSpeed;
			if (mTime >= 1)
			{
				mState = State.Out;
				mTime = 1;

				if (DGame.mInstance != null) DGame.mInstance.SlotZoomOut();
			}
			SetPosition();
			break;

		case State.GoBase:
			mTime -= Time.deltaTime * mSpeed;
			if (mTime <= 0)
			{
				mState = State.Base;
				mTime = 0;

				if (DGame.mInstance != null) DGame.mInstance.SlotZoomBase();
			}
			SetPosition();
			break;
		}
	}

	void SetPosition()
	{
		Vector3 pos = gameObject.transform.localPosition;

		// The previously applied fraction is removed and the current one added, so position
		// changes made elsewhere are kept. With mOffset (0,2,0), going from 0.25 to 0.5 moves the
		// object up 0.5.
		pos -= mOffset * mPrevTime;

		pos += mOffset * mTime;

		gameObject.transform.localPosition = pos;

		mPrevTime = mTime;
	}

	public State GetState()
	{
		return mState;
	}

	public void GoOut()
	{
		if (mState == State.Base || mState == State.GoBase)
		{
			if (DGame.mInstance != null) DGame.mInstance.SlotZoomGoOut();
			mState = State.GoOut;
		}
	}

	public void GoBase()
	{
		if (mState == State.Out || mState == State.GoOut)
		{
			if (DGame.mInstance != null) DGame.mInstance.SlotZoomGoBase();
			mState = State.GoBase;
		}
	}

	public bool IsAtBase()
	{
		return mState == State.Base;
	}

	public bool IsOut()
	{
		return mState == State.Out;
	}
}
