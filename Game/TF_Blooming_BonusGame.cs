/*
 * Runs the bonus round as a state machine driven from Update. Setup sends the camera along
 * mCameraPath, collects the named seed targets and spawns a bird (CAMGOIN). On arrival StartGame
 * enables the touch quad (INGAME), and each DropSeed throws a seed toward a random free target.
 * Each seed reports through Win, which ends the round on a zero win or when no seeds or targets
 * remain. The round then waits 2 s (OVER_WAIT), sends the camera home (CAMGOBACK), sinks for 2 s
 * (HIDING) and clears up back to INACTIVE. The static The, set in Awake, lets other components
 * reach this instance.
 */
using UnityEngine;
using System.Collections.Generic ;

[System.Serializable]
public class TF_Blooming_BonusGame : MonoBehaviour {
	static public TF_Blooming_BonusGame The ;

	static public int gBonusSeedsNum = 8 ;
	/// <summary>
	/// 15 rows of gBonusSeedsNum entries; GetWin reads the row chosen by the win index passed to
	/// Setup and the column given by the pick count, so both must stay in range.
	/// </summary>
	static public int[][] gWinTable = new int[][]{
	new int[] { 3, 2, 0, 0, 0, 0, 0, 0 }
	, new int[] { 2, 1, 1, 0, 0, 0, 0, 0 }
	, new int[] { 1, 3, 2, 0, 0, 0, 0, 0 }
	, new int[] { 2, 3, 4, 6, 0, 0, 0, 0 }
	, new int[] { 2, 4, 5, 2, 0, 0, 0, 0 }
	, new int[] { 2, 5, 6, 8, 0, 0, 0, 0 }
	, new int[] { 3, 4, 5, 1, 0, 0, 0, 0 }
	, new int[] { 3, 2, 2, 7, 2, 0, 0, 0 }
	, new int[] { 2, 1, 2, 1, 5, 0, 0, 0 }
	, new int[] { 1, 7, 8, 2, 1, 0, 0, 0 }
	, new int[] { 3, 6, 2, 1, 3, 0, 0, 0 }
	, new int[] { 4, 5, 2, 20 , 1, 8, 0, 0 }
	, new int[] { 2, 2, 25, 1, 3, 2, 0, 0 }
	, new int[] { 1, 3, 2, 1, 4, 1, 15, 0 }
	, new int[] { 1, 2, 3, 2, 10, 2, 3, 250 }
	};

	public BonusGameInnerState mState ;
	public List<Transform> mFreeTargets = new List<Transform>();
	public GameObject mTouchHelperQuad ;
	/// <summary>
	/// Stays -1 until Setup runs, so GetWin called before Setup would index out of the table.
	/// </summary>
	int mWinIndex = -1 ;
	int mSeedPickCntr;
	public int mSummaWin ;
	public Transform mGroundMarker;
	public GameObject mThrowSeed;
	public List<GameObject> mFlowers = new List<GameObject>();
	public bool mOver ;
	Vector3 mThrowPos ;
	public List<TF_Blooming_Seed> mSeedsToProceed = new List<TF_Blooming_Seed>();
	public List<Transform> mBirdPosTrList = new List<Transform>();
	GameObject mBird ;
	Vector3 mBonusGamePos ;
	float mWait ;
	public GameObject mBirdRes;
	public GameObject mThrowSeedRes ;
	public TF_Spline mCameraPath ;

	public GameObject mGameGO ;
	Vector3 mDropStartPos ;

	void Awake()
	{
		The = this;
		mBonusGamePos = transform.position ;
	}
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false) ;
		mState = BonusGameInnerState.INACTIVE ;
	}
	
	// Update is called once per frame
	void Update () {
		if(mState == BonusGameInnerState.CAMGOIN)
		{
			if(mCameraPath.IsAtTarget())
			{
				mState = BonusGameInnerState.INGAME ;
				StartGame() ;
			}
		}
		// The mWait >= 0 guard makes Close run only once, on the frame the 2 s countdown crosses
		// zero.
		if (mState == BonusGameInnerState.OVER_WAIT)
		{
			if(mWait >= 0)
			{
				mWait -= Time.deltaTime ;
				if(mWait < 0)
				{
					Close() ;
				}
			}
		}
		if(mState == BonusGameInnerState.CAMGOBACK)
		{
			if(mCameraPath.IsAtHome())
			{
				mGameGO.SendMessage("OnEndBonusGame") ;
				Hide() ;
			}
		}
		if(mState == BonusGameInnerState.HIDING)
		{
			if(mWait >= 0)
			{
				mWait -= Time.deltaTime ;
				// Sinks at 5 units per second for the 2 s wait, about 10 units down; Setup moves
				// it back to the position saved in Awake.
				transform.position = new Vector3(transform.position.x, transform.position.y - 5 * Time.deltaTime, transform.position.z) ;
				if(mWait <= 0)
				{
					mWait = 0 ;
					CleanUp();
				}
			}
		}
		if(mState == BonusGameInnerState.INGAME)
		{
			// Only the head of the queue is grown, so plants appear in throw order, and a later
			// seed stays in GROW_WAIT until Win removes the seeds ahead of it.
			if(mSeedsToProceed.Count != 0 && mSeedsToProceed[0].mState == BloomingSeedState.GROW_WAIT)
			{
				mSeedsToProceed[0].GrowPlant() ; 
			}
		}
	}

	public void AddFlower(GameObject aFlower)
	{
		aFlower.transform.parent = transform ;
		mFlowers.Add(aFlower) ;
	}

	public int GetWin(int aPickCntr)
	{
		return gWinTable[mWinIndex][aPickCntr] * 1 ;
	}
	
	/// <summary>
	/// 0.5, plus up to 0.1 random, plus 0.2 per seed level: level 2 gives 0.9 to 1.0.
	/// </summary>
	public float GetFlowerScale(int aWin)
	{
		float res = 0.5f ;
		res += Random.value * 0.1f ;
		res += 0.2f * mSeedWinLevel ;
		return res ;
	}

	int mSeedWinLevel ;
	/// <summary>
	/// Called by the seed at the head of the queue once its plant has grown, so RemoveAt(0) drops
	/// that same seed.
	/// </summary>
	public void Win(int aWin)
	{
		if(aWin != 0)
		{
			mGameGO.SendMessage("PlaySfx", "Plant_happy") ;
		}
		else
		{
			mGameGO.SendMessage("PlaySfx", "Plant_sad") ;
		}

		mSummaWin+= aWin ;
		mSeedsToProceed.RemoveAt(0) ;
		Debug.Log(aWin + " stp : " + mSeedsToProceed.Count + " ft : " + mFreeTargets.Count);
		if(aWin == 0 || (mSeedsToProceed.Count == 0 && mFreeTargets.Count == 0))
		{
			Over() ;
		}
	}
	
	public void Setup(int aWinIndex)
	{
		// The camera trip, start sound and music only begin when the camera is at home, so calling
		// Setup again while it is away does not restart them.
		if(mCameraPath.IsAtHome())
		{
			mGameGO.SendMessage("PlaySfx", "Bonus_camtrans_start") ;
			mCameraPath.Travel(false) ;
			mGameGO.SendMessage("StartBonusMusic") ;
		}
		transform.position = mBonusGamePos ;
		gameObject.SetActive(true) ;
		mFreeTargets.Clear() ;
		// Targets are looked up by name, seed_target_0 to seed_target_7, and missing ones are
		// skipped, which lowers the number of possible throws.
		for(int i = 0 ; i < gBonusSeedsNum + 0; i ++)
		{
			GameObject go = TF_Common.Find("seed_target_" + i, gameObject) ;
			if(go)
			{
				mFreeTargets.Add (go.transform) ;
			}
		}
		mWinIndex = aWinIndex ;
		mSeedsToProceed.Clear() ;
		mSummaWin = 0 ;
		mSeedPickCntr = 0 ;
		
		mBird = (GameObject)Instantiate(mBirdRes) ;
		Transform posTr = mBirdPosTrList[Random.Range(0, mBirdPosTrList.Count)] ;
		mBird.transform.parent = transform ;
		mBird.transform.position = posTr.position ;
		mBird.transform.rotation = posTr.rotation ;
		Debug.Log("bonus game setup, win index : " + mWinIndex);
		mState = BonusGameInnerState.CAMGOIN ;
	}

	public void StartGame()
	{
		mTouchHelperQuad.SetActive(true) ;
		mTouchHelperQuad.transform.localPosition = new Vector3(mTouchHelperQuad.transform.localPosition.x, mTouchHelperQuad.transform.localPosition.y, 2.2f) ;
	}

	void Over()
	{
		Debug.Log("bonus game is over...");
		mWait = 2 ;
		mState = BonusGameInnerState.OVER_WAIT ;
	}
	
	public void Close()
	{
		Debug.Log("close bonus game");
		mGameGO.SendMessage("PlaySfx", "Bonus_camtrans_end") ;
		mCameraPath.TravelHome() ;
		mGameGO.SendMessage("StopBonusMusic") ;
		mState = BonusGameInnerState.CAMGOBACK ;
	}

	public void Hide()
	{
		Debug.Log("hide bonus game");
		mWait = 2 ;
		mState = BonusGameInnerState.HIDING ;
	}
	void CleanUp()
	{
		mTouchHelperQuad.SetActive(false) ;
		if(mFlowers.Count != 0)
		{
			// Every flower added through AddFlower, including each grown plant, is destroyed here
			// before the list is emptied.
			for(int i = mFlowers.Count - 1 ; i >= 0 ; i --)
			{
				Destroy(mFlowers[i]) ;
			}
		}
		if(mBird)
		{
			Destroy(mBird) ;
		}
		mFlowers.Clear() ;
		gameObject.SetActive(false) ;
		mState = BonusGameInnerState.INACTIVE ;
	}

	public void SeedPos(Vector3 aPos)
	{
		mDropStartPos = aPos ;
	}
	public void SetSeedLevel(int aLevel)
	{
		mSeedWinLevel = aLevel ;
	}
	/// <summary>
	/// Returns false once every target is used. Otherwise it throws a seed from the SeedPos
	/// position toward a random free target and removes that target, so no two seeds share one. It
	/// then queues the seed for Update and Win.
	/// </summary>
	public bool DropSeed(int aWin)
	{
		Debug.Log("dropseed " + aWin);
		if(mFreeTargets.Count == 0)
		{
			return false ;
		}

		mGameGO.SendMessage("PlaySfx", "Beanhitfly1") ;
		GameObject seedRes = TF_Loader.The.Load("ThrowSeed");
		mThrowSeed = (GameObject)Instantiate(mThrowSeedRes) ;
		mThrowSeed.transform.position = mDropStartPos ;
		int idx = Random.Range(0, mFreeTargets.Count) ;
		Vector3 targetPos = mFreeTargets[idx].position ;
		Vector3 throwSpeed = TF_Common.CalcThrowSpeed(mThrowSeed.transform.position, targetPos, 0.8f) ;
		mFreeTargets.RemoveAt(idx) ;
		mThrowSeed.GetComponent<Rigidbody>().velocity = throwSpeed ;
		mThrowSeed.GetComponent<Rigidbody>().AddTorque(Random.value * 100000, Random.value * 100000, Random.value * 100000) ;
		TF_Blooming_Seed sm = (TF_Blooming_Seed)mThrowSeed.GetComponent(typeof(TF_Blooming_Seed)) ;
		sm.Init(aWin, this) ;
		mSeedsToProceed.Add(sm) ;
		mSeedPickCntr ++ ;
		return true;
	}
	public TF_Blooming_BonusGame()
	{

	}

}
