/*
 * Runs a three-box guessing bonus round as a frame-by-frame state machine in Update, started from
 * outside by MiniGameInit. The camera moves to a set place and a start popup opens. The cat
 * reveals the middle box and shuffles the boxes a random number of times, then waits for a click
 * on a box. The result comes from the award array fetched at init, not from the click. After the
 * end popup closes, it hides the cat and hands control back through CatsGame.EndBonus.
 */
using UnityEngine;



public class Cat3BoxGameMan : MonoBehaviour 
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null before the first frame and after the
	/// object is destroyed.
	/// </summary>
	public static Cat3BoxGameMan 	mInstance = null;

	private string[]				mAnimIdleName	= {"idle_1", "idle_2", "idle_3"};
	private string[]				mAnimMixName	= {"switch_A_B", "switch_B_C", "switch_A_C"};
	private string[]				mAnimRevealName	= {"reveal_A", "reveal_B", "reveal_C"};

	// How it works in two words: mMousePlace contains Mouse place, mix animations swap its values.
	// Here we have 3 values. 0 => left place, 1 => middle place, 2 => right place

	public 	GameObject				mTabbyCat;			// Cat itself
	public 	GameObject				mCameraPlace;		// But where camera will stand
	public	GameObject[]			mBoxes;				// Contain boxes here
	public	GameObject				mGoMouse;			// link to mouse (good result)
	public	GameObject				mGoBall;			// link to toy ball (bad result)
	public	GameObject				mGoFish;			// link to fish (bad result)
	
	private	GameObject				mTarget;
	/// <summary>
	/// Holds the main camera's pose captured in Start, so the camera can fly back there when the
	/// round ends.
	/// </summary>
	private	GameObject				mTargetStart;		// Return after mini game

	private 	bool				mIsIdle 			= 	false;
	private	float					mIdleCnt			= 	0f;
	private	float					mIdleTimeEnd		= 	0f;
	private int						mIdleActNumb		=	0;
	

	private	enum 	State
	{
		/// <summary>
		/// Update has no NOP case, so nothing runs until MiniGameInit sets StartCamera, and nothing
		/// runs again after EndBonus resets it.
		/// </summary>
		NOP = 0, StartCamera, StartDialog, StartReveal, StartMix, Mix, PlayBonus, PlayDone, ShowEndDialog, EndDialog, EndCamera, EndBonus
	}
	private	State	mState;

	private	float					mCnt				= 	0f;		// Count anim timing
	private 	bool				mDialogOn 			= 	false;


	private		float				mTimeEnd			= 0f;

	/// <summary>
	/// Index 2 equal to 1 means a win; index 1 is shown on the popup after a win and index 0 after
	/// a loss.
	/// </summary>
	private		int[] 				mAward;
	private		int					mMixMax;					// How many times cat with boxes need be mixed
	private		int					mMixAct;					// How many times cat with boxes are mixed
	private		int[]				mMousePlace			= 	new int[3];			// 0 - left place, 1 - centre place, 2 - right place
	private		int					mActAnimMix;				// Which mix animation will be played now
	private 	Vector3[] 			mMouseVec			= new Vector3[3];		// 3 positions for mouse
	private 	Vector3[] 			mBallVec			= new Vector3[3];		// 3 positions for ballse
	private 	Vector3[] 			mFishVec			= new Vector3[3];		// 3 positions for fishes
	private		int					mRevealNumb;

	private		bool				mIsWin				=	false;



    private void OnDestroy()
	{
        mInstance		    =	null;
    }
	
    // Use this for initialization
    private void Start () 
	{
        mInstance     =  this;

		mMouseVec[0] = new Vector3(0.564721f,  -6.377797f, -15.67764f);
		mMouseVec[1] = new Vector3(1.355570f,  -6.377797f, -15.72236f);
		mMouseVec[2] = new Vector3(2.155589f,  -6.377797f, -15.71065f);
		mBallVec[0]  = new Vector3(0.6401355f,  -6.221269f, -15.67764f);
		mBallVec[1]  = new Vector3(1.431629f,  -6.221269f, -15.72236f);
		mBallVec[2]  = new Vector3(2.245390f,  -6.221269f, -15.71065f);
		mFishVec[0]  = new Vector3(0.5663982f,  -6.29356f, -15.67863f);
		mFishVec[1]  = new Vector3(1.326953f,  -6.29356f, -15.73087f);
		mFishVec[2]  = new Vector3(2.140873f,  -6.29356f, -15.77933f);

		// A new empty object stores the camera pose as a target; it is created once per component.
		mTargetStart = new GameObject();
		mTargetStart.transform.localPosition = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		mTargetStart.transform.eulerAngles = DGame.GetMyMainCamera().gameObject.transform.eulerAngles;
		mTarget = mCameraPlace;

		mTabbyCat.SetActive(false);
    }
    
	// Start mini bonus game
	public void MiniGameInit () 
	{
		// Called once per round; it resets the cat, the mouse and the state, so calling it again
		// restarts the round.
		mAward = DGame.mInstance.GetBonusArray();
		CatBigWin.KonfettiInOut(false);
		mTabbyCat.SetActive(true);
		mIsIdle = true;
		StartIdleAnim();
		mMousePlace[0] = 0;
		mMousePlace[1] = 1;
		mMousePlace[2] = 0;
		mGoMouse.SetActive(true);
		mGoMouse.transform.localPosition = mMouseVec[1];
		mGoBall.SetActive(false);
		mGoFish.SetActive(false);

		CameraAnimation.cameraMoveToTarget(mTarget, 1.0f);
		mCnt = 0;
		mState = State.StartCamera;
	}

	// Set another Mouse place
	private void SetMousePlace(int aMi)
	{
		// Each index swaps the two slots named by the matching mAnimMixName entry: 0 swaps A/B (0
		// and 1), 1 swaps B/C (1 and 2), 2 swaps A/C (0 and 2).
		if (aMi == 0)
		{
			int two = mMousePlace[0];
			mMousePlace[0] = mMousePlace[1];
			mMousePlace[1] = two;
		}
		else if (aMi == 1)
		{
			int two = mMousePlace[1];
			mMousePlace[1] = mMousePlace[2];
			mMousePlace[2] = two;
		}
		else if (aMi == 2)
		{
			int zero = mMousePlace[0];
			mMousePlace[0] = mMousePlace[2];
			mMousePlace[2] = zero;
		}
	}
	
	// Start new idle animation if needed
	private void StartIdleAnim()
	{
		// The integer Range has an exclusive upper bound and returns 0 to 4. Values 3 and 4 fold
		// into 0, so idle_1 plays with a 3/5 chance and idle_2 and idle_3 each with 1/5.
		mIdleActNumb = Random.Range(0,5);		// Idle_1 has 3 times more chances
		if (mIdleActNumb > 2)
		{
			mIdleActNumb = 0;
		}
		mIdleCnt = 0f;
		// The idle loops by restarting when the clip's length has passed, and each restart picks a
		// new random idle.
		mIdleTimeEnd = mTabbyCat.GetComponent<Animation>()[mAnimIdleName[mIdleActNumb]].length;
		mTabbyCat.GetComponent<Animation>().CrossFade(mAnimIdleName[mIdleActNumb],0.1f);
	}

	// Dialog close by x, from gui
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	
    // Update is called once per frame
    private void Update ()
	{
		if (mIsIdle)
		{
			mIdleCnt += Time.deltaTime;
			if (mIdleCnt > mIdleTimeEnd)
			{
				StartIdleAnim();
			}
		}

		switch (mState) 
		{
		case State.StartCamera:
			mCnt += Time.deltaTime;
			mDialogOn = true;
			// The popup opens on the first frame after init, while the camera move started in
			// MiniGameInit is still running.
			InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatMiniGameBoxesStart, string.Empty, this.gameObject, 1);
			mCnt = 0f;
			mState = State.StartDialog;
			break;
		case State.StartDialog:
			if (mDialogOn == false)
			{
				AnimationBg.CatActivate(false, false);
				mCnt = 0f;
				mState = State.StartReveal;
			}
			break;
		case State.StartReveal:
			mCnt += Time.deltaTime;
			if (mCnt > 0.8f)
			{
				mTimeEnd = mTabbyCat.GetComponent<Animation>()["reveal_B"].length;
				mTabbyCat.GetComponent<Animation>().CrossFade("reveal_B",0.1f);
				mIsIdle = false;
				mCnt = 0f;
				mState = State.StartMix;
			}
			break;
		case State.StartMix:
			mCnt += Time.deltaTime;
			if (mCnt >= mTimeEnd)
			{
				mMixAct				= 0;
				// Gives 8 to 13. This first switch counts as mix 0.
				mMixMax				= Random.Range(8,14);
				mActAnimMix			= Random.Range(0,3);
				mTimeEnd = mTabbyCat.GetComponent<Animation>()[mAnimMixName[mActAnimMix]].length;
				mTabbyCat.GetComponent<Animation>().Play(mAnimMixName[mActAnimMix]);
				SetMousePlace(mActAnimMix);
				mGoMouse.SetActive(false);
				mCnt = 0f;
				mState = State.Mix;
			}
			break;
		case State.Mix:
			mCnt += Time.deltaTime;
			// Each step waits for the clip to stop instead of using the timer. For this to work
			// the clips are started with Play, not CrossFade.
			if ( ! mTabbyCat.GetComponent<Animation>().isPlaying)
			{
				mMixAct ++;
				if (mMixAct < mMixMax)
				{
					// Example: with mMixMax 8, switches play at counts 0 to 6, chaos_1 plays at 7,
					// and the count reaching 8 ends the shuffle. That makes mMixMax-1 switches
					// plus one chaos.
					if (mMixAct == (mMixMax - 1))	// Last mix anim
					{
						mCnt = 0;
						mTimeEnd = mTabbyCat.GetComponent<Animation>()["chaos_1"].length;
						mTabbyCat.GetComponent<Animation>().Play("chaos_1");
						GameObject go = MyTools.AddChildPrefab(mTabbyCat, "CatMixer_ChaosEffect", -1, true);	// Add Chaos effect for last mix
						go.transform.localPosition 	= 	new Vector3(-0.159961f,  0.5470247f,  1.79f);
					}
					else
					{
						mCnt = 0;
						mActAnimMix = Random.Range(0,3);
						mTimeEnd = mTabbyCat.GetComponent<Animation>()[mAnimMixName[mActAnimMix]].length;
						mTabbyCat.GetComponent<Animation>().Play(mAnimMixName[mActAnimMix]);
						SetMousePlace(mActAnimMix);
					}
				}
				else
				{
					StartIdleAnim();
					mIsIdle = true;
					mCnt = 0;
					mState = State.PlayBonus;
				}
			}
			break;
		case State.PlayBonus:
			if (Input.GetButtonUp("Fire1"))		// Catch mouse LMB
			{
				Ray ray = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
				RaycastHit rh = new RaycastHit();
				// The ray reaches only 100 units. Clicks on anything other than the three box
				// colliders are ignored, and the state stays in PlayBonus.
				if (Physics.Raycast(ray, out rh, 100f))
				{
					for (int i = 0; i < 3; i++)
					{
						if (rh.collider == mBoxes[i].GetComponent<Collider>())
						{
							mIsIdle = false;
							mRevealNumb = i;
							mTimeEnd = mTabbyCat.GetComponent<Animation>()[mAnimRevealName[mRevealNumb]].length;
							mTabbyCat.GetComponent<Animation>().CrossFade(mAnimRevealName[mRevealNumb],0.1f);
							// The win is decided by the award data alone. The clicked index only
							// chooses which box animation plays and where the prize appears.
							if (mAward[2] == 1)
							{
								mIsWin = true;
								mGoMouse.SetActive(true);
								mGoMouse.transform.localPosition = mMouseVec[mRevealNumb];
							}
							else
							{
								mIsWin = false;
								// A loss shows the ball or the fish with equal chance.
								int bOrf = Random.Range(0,2);
								if (bOrf == 0)
								{
									mGoBall.SetActive(true);
									mGoBall.transform.localPosition = mBallVec[mRevealNumb];
								}
								else
								{
									mGoFish.SetActive(true);
									mGoFish.transform.localPosition = mFishVec[mRevealNumb];
								}
							}
							mCnt = 0;
							mState = State.PlayDone;
						}
					}
				}
			}
			break;
		case State.PlayDone:
			if ( ! mTabbyCat.GetComponent<Animation>().isPlaying)
			{
				string thestring = "no";
				if (mIsWin)
				{
					thestring = "yes";
				}
				mTimeEnd = mTabbyCat.GetComponent<Animation>()[thestring].length;
				mTabbyCat.GetComponent<Animation>().CrossFade(thestring,0.1f);
				mCnt = 0;
				mState = State.ShowEndDialog;
			}
			break;
		case State.ShowEndDialog:
			mCnt += Time.deltaTime;
			if (mCnt >= mTimeEnd)
			{
				// mIsIdle is false on entry, so this block runs once: idle restarts, the
				// background cat comes back and the camera returns.
				if (mIsIdle == false)
				{
					StartIdleAnim();
					mIsIdle = true;
					AnimationBg.CatActivate(true, true);
					CameraAnimation.cameraMoveToTarget(mTargetStart, 1.0f);	// Return to start position
				}
				// The end popup waits a further half second after the result animation.
				if (mCnt >= (mTimeEnd + 0.5f))
				{
					mDialogOn = true;
					string stringName = string.Empty;
					if (mIsWin)
					{
						// The award value is turned into a string and passed to the popup as its
						// text.
						stringName = string.Empty + mAward[1];
						InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatMiniGameBoxesEnd, stringName, this.gameObject, 1);
					}
					else
					{
						stringName = string.Empty + mAward[0];
						InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatMiniGameBoxesEnd, stringName, this.gameObject, 1);
					}
					mCnt = 0f;
					mState = State.EndDialog;
				}
			}
			break;
		case State.EndDialog:
			if (mDialogOn == false)
			{
				mCnt = 0;
				mState = State.EndCamera;
			}
			break;
		case State.EndCamera:
			// Moves straight on to EndBonus on the next frame. The timer is reset so the 2 second
			// wait starts fresh.
			mCnt += Time.deltaTime;
			mCnt = 0f;
			mState = State.EndBonus;
			break;
		case State.EndBonus:
			mCnt += Time.deltaTime;
			// After 2 seconds the cat is hidden and CatsGame is told the bonus is over.
			if (mCnt >= 2f)
			{
				mIsIdle = false;
				mTabbyCat.SetActive(false);
				CatsGame.mCatsGame.EndBonus();
				mCnt = 0f;
				mState = State.NOP;
			}
			break;
		}
	}
}
