/*
 * Shows one randomly chosen rabbit at a time. Each rabbit plays appear, then idle2 or idle3, then
 * disappear, with each phase timed by its clip length. The first appearance comes after 0.5 to 2.5
 * s, and later ones after a 4.5 to 6.6 s gap.
 */
using UnityEngine;

public class EasterWonkaRabbit : MonoBehaviour 
{
	public GameObject[] mWonkaRabbits;

	private enum myState
	{
		NOP, 
		StartAppear,
		Appear,
		Idle, 
		Disappear,
	};
	private myState mState;
	private float mTime;
	private float mTimeEnd;
    public static bool mIsMiniGame;

	private int mWonkaCnt;

	void Start () 
	{
		mState = myState.StartAppear;
		mTime = 0.0f;
		mTimeEnd = Random.Range(0.5f, 2.5f);
        mIsMiniGame = false;
	}

	void Update () 
	{
		switch(mState)
		{
		case myState.StartAppear:
			mTime += Time.deltaTime;
            // mIsMiniGame is static, so any code can pause every instance at once. Holding the
            // timer at zero stops new rabbits from appearing, while a rabbit already shown
            // finishes its cycle.
            if (mIsMiniGame)
            {
                mTime = 0;
            }
			if(mTime > mTimeEnd)
			{
				mWonkaCnt = Random.Range(0, mWonkaRabbits.Length);
				mWonkaRabbits[mWonkaCnt].SetActive(true);
				mWonkaRabbits[mWonkaCnt].GetComponent<Animation>().Play("appear");

				mState = myState.Appear;
				mTime = 0.0f;
				mTimeEnd = mWonkaRabbits[mWonkaCnt].GetComponent<Animation>()["appear"].length;
			}
			break;
		case myState.Appear:
			mTime += Time.deltaTime;
			if(mTime > mTimeEnd)
			{
				int tnWonkaIdle = Random.Range(2, 4);
				mWonkaRabbits[mWonkaCnt].GetComponent<Animation>().Play("idle"+tnWonkaIdle);
				mState = myState.Idle;
				mTime = 0.0f;
				mTimeEnd = mWonkaRabbits[mWonkaCnt].GetComponent<Animation>()["idle"+tnWonkaIdle].length;
			}
			break;
		case myState.Idle:
			mTime += Time.deltaTime;
			if(mTime > mTimeEnd)
			{
				mWonkaRabbits[mWonkaCnt].GetComponent<Animation>().Play("disappear");
				mState = myState.Disappear;
				mTime = 0.0f;
				mTimeEnd = mWonkaRabbits[mWonkaCnt].GetComponent<Animation>()["disappear"].length;
			}
			break;
		case myState.Disappear:
			mTime += Time.deltaTime;
			// The phase ends when the clip stops or its length has passed, whichever comes first.
			// The rabbit is then hidden.
			if(mWonkaRabbits[mWonkaCnt].GetComponent<Animation>().isPlaying != true || mTime > mTimeEnd)
			{
				mWonkaRabbits[mWonkaCnt].GetComponent<Animation>().Stop();
				mWonkaRabbits[mWonkaCnt].SetActive(false);
				mState = myState.StartAppear;
				mTime = 0.0f;
				mTimeEnd = Random.Range(4.5f, 6.6f);
			}
			break;
		}
	}
}
