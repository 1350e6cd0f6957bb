/*
 * Drives a flower through three mState values: 0 idle, 1 open and counting down, 2 closing. Open
 * shows one random child variant and plays the opening unless at game start. It then sets a hold
 * of 10 to 30 s, halved at game start. When the hold runs out it plays rose_close, waits the
 * clip's length and hands the flower to TF_Blooming_BloomHelper.The.Close. OnPick reopens it if
 * needed and restarts the hold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;

[System.Serializable]
public class TF_Blooming_Flower : MonoBehaviour {
	static public float gFlowerFullBloomTimeMin = 10 ;
	static public float gFlowerFullBloomTimeRandom = 20 ;
	float mTimer = 0 ;
	public List<GameObject> mFlowers = new List<GameObject>() ;
	public GameObject mOpenEffect;
	public GameObject mTouchEffect;
	public int mState ;
	// Use this for initialization
	void Start () {
		mState = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		if(mState == 1)
		{
			// The >= 0 guard stops the countdown once it has crossed zero, so each transition
			// fires once.
			if(mTimer >= 0)
			{
				mTimer -= Time.deltaTime ;
				if(mTimer < 0)
				{
					GetComponent<Animation>().CrossFade("rose_close") ;
					mTimer = GetComponent<Animation>()["rose_close"].length ;
					mState = 2 ;
				}
			}
		}
		if(mState == 2)
		{
			if(mTimer >= 0)
			{
				mTimer -= Time.deltaTime ;
				if(mTimer < 0)
				{
					TF_Blooming_BloomHelper.The.Close(gameObject) ;
					mState = 0 ;
				}
			}
		}
	}

	public void Open(bool aGameStart, bool aSilent)
	{
		if(!aSilent)
			TF_Blooming_BonusGame.The.mGameGO.SendMessage("PlaySfx", "Lugasvirag1") ;

		// Exactly one entry in mFlowers is left active; an empty list leaves nothing shown.
		int tRndIdx = Random.Range(0, mFlowers.Count) ;
		for(int i = 0 ; i < mFlowers.Count ; i ++)
		{
			if(i == tRndIdx)
			{
				mFlowers[i].SetActive (true) ;
			}
			else
			{
				mFlowers[i].SetActive (false) ;
			}
		}
		if(!aGameStart)
		{
			mOpenEffect.SetActive(true) ;
			GetComponent<Animation>().Play("rose_open") ;
			GetComponent<Animation>().CrossFadeQueued("rose_idle") ;
		}
		else
		{
			mOpenEffect.SetActive(false) ;
		}
		float mTime = gFlowerFullBloomTimeMin ;
		float mRndTime = gFlowerFullBloomTimeRandom ;
		if(aGameStart)
		{
			mTime *= 0.5f ;
			mRndTime *= 0.5f ;
		}
		mTimer = mTime + Random.value * mRndTime ;
		mState = 1 ;
	}
	
	public void OnPick ()
	{
		// Replays the opening only when the idle loop is not running, so a pick on an open flower
		// just resets the timer.
		if(!GetComponent<Animation>().IsPlaying("rose_idle"))
		{
			GetComponent<Animation>().CrossFade("rose_open") ;
			GetComponent<Animation>().CrossFadeQueued("rose_idle") ;
		}
		mState = 1 ;
		// At most one touch effect exists at a time; the coroutine destroys it after 5 s and
		// clears the field so the next pick can make a new one.
		if(mTouchEffect == null)
		{
			GameObject te = TF_Loader.The.Load("FloralTouchEffect");
			mTouchEffect = (GameObject)Instantiate(te) ;
			mTouchEffect.transform.position = mFlowers[0].transform.position + new Vector3(0, 0, -0.1f) ;
			StartCoroutine(ClearTouchEffectAfter(5)) ;
		}
		float mTime = gFlowerFullBloomTimeMin ;
		float mRndTime = gFlowerFullBloomTimeRandom ;
		mTimer = mTime + Random.value * mRndTime ;
	}

	public IEnumerator ClearTouchEffectAfter(float aTime)
	{
		yield return new WaitForSeconds(aTime) ;
		Destroy (mTouchEffect) ;
		mTouchEffect = null ;
	}
}
