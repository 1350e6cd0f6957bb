/*
 * Runs a bird's clips through a state machine. SetStartValue adds the component at runtime and
 * sorts Animation states into idle ("idle") and happy ("gowild") lists. It also records which
 * optional clips exist and maps known object names to a win symbol. The static entry points change
 * state on the given bird; all except VBOHide and VBOShow do nothing while a hide or show is
 * running. Update advances the timer, returns to idle when a clip ends, deactivates the bird after
 * running away or hiding, and reacts to clicks on its collider.
 */
using UnityEngine;
using System.Collections.Generic;


public class BirdAnimation : MonoBehaviour 
{
	public enum MyStates
	{
		Idle,
		Happy,
		HappyWin,
		HappyEnd,
		RunAway,
		RunBack,
		OnHit,
		OnSpin,
		VBOHide,
		VBO,
		VBOShow,
	};

	MyStates mState;
	float mTime;
	float mTimeEnd;

	List<string> mIdleAnimationsName = new List<string>();
	List<string> mHappyAnimationsName = new List<string>();
	int mPrevAnim;
	int mActAnim;
	bool mIsRunAwayAnim;
	/// <summary>
	/// Index is win count minus 3: entries 0..2 record whether clips "win3", "win4" and "win5"
	/// exist.
	/// </summary>
	bool[] mIsWins = new bool[3];
	
	int mActHappyAnim;
	GameObject mBirdHitParticle;

	/// <summary>
	/// The static helpers fetch this component with GetComponent, so they rely on it having been
	/// added here.
	/// </summary>
	public static void SetStartValue(GameObject go)
	{
		BirdAnimation birdAnimation = go.AddComponent<BirdAnimation>();
		birdAnimation.mIdleAnimationsName = new List<string>();
		birdAnimation.mHappyAnimationsName = new List<string>();
		foreach (AnimationState anim in birdAnimation.GetComponent<Animation>()) 
		{
			
			// Case-insensitive substring match; a name containing both words goes to the idle list
			// only.
			if (anim.name.ToLower().Contains("idle"))
			{
				birdAnimation.mIdleAnimationsName.Add(anim.name);
			}
			else if(anim.name.ToLower().Contains("gowild"))
			{
				birdAnimation.mHappyAnimationsName.Add(anim.name);
			}
		}
		birdAnimation.mIsRunAwayAnim = false;
		// The Animation indexer gives null for a missing state, which marks runAway as optional.
		if (birdAnimation.GetComponent<Animation>()["runAway"]!=null)
		{
			birdAnimation.mIsRunAwayAnim = true;
		}
		for (int j=0;j<3;j++)
		{
			birdAnimation.mIsWins[j] = false;
			if (birdAnimation.GetComponent<Animation>()["win"+(j+3)]!=null)
			{
				birdAnimation.mIsWins[j] = true;
			}
		}			
		// Keeps clips advancing while off screen, so timer-driven state changes match what is
		// playing.
		birdAnimation.GetComponent<Animation>().cullingType = AnimationCullingType.AlwaysAnimate;
		birdAnimation.mState = BirdAnimation.MyStates.Idle;
		birdAnimation.SingleIdleAnimStart();

		// Names not listed here leave mWinSymbolsNumber at 0.
		if (birdAnimation.gameObject.name == "cotinga")
		{
			birdAnimation.mWinSymbolsNumber = 4;
		}
		else if (birdAnimation.gameObject.name == "Parrot")
		{
			birdAnimation.mWinSymbolsNumber = 5;
		}
		else if (birdAnimation.gameObject.name == "Cockatoo")
		{
			birdAnimation.mWinSymbolsNumber = 6;
		}
		else if (birdAnimation.gameObject.name == "Toucan")
		{
			birdAnimation.mWinSymbolsNumber = 7;
		}
	}

	void SingleIdleAnimStart()
	{
		mPrevAnim = mActAnim;
		mActAnim = Random.Range(0,mIdleAnimationsName.Count);
		// Avoids repeating the previous idle: with 3 clips, a repeated 1 becomes 2 and a repeated
		// 2 becomes 0. With one clip, the index stays 0.
		if (mActAnim == mPrevAnim){mActAnim = (mActAnim + 1) % mIdleAnimationsName.Count;}
		if (mActAnim>mIdleAnimationsName.Count){mActAnim = 0;}
		mTime = 0.0f;
		mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
		GetComponent<Animation>().CrossFade(mIdleAnimationsName[mActAnim], 0.4f);
	}

	public static void IdleAnimStart(GameObject aBird)
	{
		BirdAnimation ba = aBird.GetComponent<BirdAnimation> ();
		if ((ba.mState == MyStates.VBOHide) || (ba.mState == MyStates.VBOShow)) 
		{
			return;
		}
		// An idle already running is left alone instead of restarting.
		if(ba.mState!= MyStates.Idle)
		{
			ba.mState = MyStates.Idle;
			ba.SingleIdleAnimStart ();
		}
	}

	public static void HappyAnimStart(GameObject aBird, List<Wining> aWining, int aType)
	{
		BirdAnimation ba = aBird.GetComponent<BirdAnimation> ();
		if ((ba.mState == MyStates.VBOHide) || (ba.mState == MyStates.VBOShow)) 
		{
			return;
		}

		ba.mState = BirdAnimation.MyStates.Happy;
		// A winning line on this bird's symbol takes priority when a matching clip exists; a
		// 4-count win on symbol 5 makes the Parrot play "win4" under the HappyWin timer.
		for(int i = 0;i<aWining.Count;i++)
		{
			if (aWining[i].mSymbol == ba.mWinSymbolsNumber)
			{
				int lWinCount = aWining[i].mCount;
				if (ba.mIsWins[lWinCount-3])
				{
					ba.mState = BirdAnimation.MyStates.HappyWin;
					ba.mTime = 0;
					ba.mTimeEnd = ba.GetComponent<Animation>()["win"+lWinCount].length;
					ba.GetComponent<Animation>().CrossFade("win"+lWinCount, 0.5f);
					return;
				}
			}
		}
		// Update has no timer for Happy, so the bird stays in it until another call changes the
		// state; without happy clips it falls back to Idle, whose Update restarts idles.
		if (ba.mHappyAnimationsName.Count > 0)
		{
			ba.mActHappyAnim = Random.Range(0,ba.mHappyAnimationsName.Count);
			ba.GetComponent<Animation>().CrossFade(ba.mHappyAnimationsName[ba.mActHappyAnim], 0.5f);
		}
		else
		{
			ba.mState = BirdAnimation.MyStates.Idle;
		}
	}

	public static void RunAwayAnimStart(GameObject aBird)
	{
		BirdAnimation ba = aBird.GetComponent<BirdAnimation>();
		if ((ba.mState == MyStates.VBOHide) || (ba.mState == MyStates.VBOShow)) 
		{
			return;
		}
		
		// Without a runAway clip, mTimeEnd 0 lets Update deactivate the bird on its next run.
		ba.mState = BirdAnimation.MyStates.RunAway;
		if (ba.mIsRunAwayAnim)
		{
			ba.mTime = 0;
			ba.mTimeEnd = ba.GetComponent<Animation>()["runAway"].length;
			ba.GetComponent<Animation>()["runAway"].speed = 1.0f;
			ba.GetComponent<Animation>().CrossFade("runAway", 0.3f);
		}
		else
		{
			ba.mTime = 0;
			ba.mTimeEnd = 0;
		}
	}

	public static void RunBackAnimStart(GameObject aBird)
	{
		BirdAnimation ba = aBird.GetComponent<BirdAnimation>();
		if ((ba.mState == MyStates.VBOHide) || (ba.mState == MyStates.VBOShow)) 
		{
			return;
		}
		// Reactivates the object first, because RunAway ended by deactivating it.
		ba.gameObject.SetActive(true);
		IdleAnimStart(ba.gameObject);
	}

	public static void WatchSpinAnimStart(GameObject aBird)
	{
		BirdAnimation ba = aBird.GetComponent<BirdAnimation>();
		if ((ba.mState == MyStates.VBOHide) || (ba.mState == MyStates.VBOShow)) 
		{
			return;
		}
		if (ba.GetComponent<Animation>()["onSpin"]!=null)
		{
			ba.mState = BirdAnimation.MyStates.OnSpin;
			ba.GetComponent<Animation>().CrossFade("onSpin", 0.4f);
		}
	}

	/// <summary>
	/// Same motion as running away, but the VBOHide state makes the other static calls ignore the
	/// bird until VBOShow.
	/// </summary>
	public static void VBOHide(GameObject aBird)
	{
		BirdAnimation ba = aBird.GetComponent<BirdAnimation>();
		ba.mState = BirdAnimation.MyStates.VBOHide;
		if (ba.mIsRunAwayAnim)
		{
			ba.mTime = 0;
			ba.mTimeEnd = ba.GetComponent<Animation>()["runAway"].length;
			ba.GetComponent<Animation>()["runAway"].speed = 1.0f;
			ba.GetComponent<Animation>().CrossFade("runAway", 0.3f);
		}
		else
		{
			ba.mTime = 0;
			ba.mTimeEnd = 0;
		}
	}

	public static void VBOShow(GameObject aBird)
	{
		aBird.SetActive(true);
		BirdAnimation ba = aBird.GetComponent<BirdAnimation>();
		ba.mState = BirdAnimation.MyStates.VBOShow;
		if (ba.mIsRunAwayAnim)
		{
			ba.mTime = 0;
			ba.mTimeEnd = ba.GetComponent<Animation>()["runAway"].length;
			// Plays runAway backwards at 1.5x from its end, so a 3 s clip returns in 2 s; Update
			// also ends the state when playback stops, before the full-length mTimeEnd.
			ba.GetComponent<Animation>()["runAway"].speed = -1.5f;
			ba.GetComponent<Animation>()["runAway"].time = ba.GetComponent<Animation>()["runAway"].length;
			ba.GetComponent<Animation>().Play ("runAway");
		}
		else
		{
			ba.mState = BirdAnimation.MyStates.Idle;
			IdleAnimStart(ba.gameObject);
		}
	}

	/// <summary>
	/// Ignored while already reacting or running away. Three named birds also spawn a feather puff
	/// and their own sound, and every hit plays one of two press sounds at random.
	/// </summary>
	private void OnHitAnimStart(GameObject aBird)
	{
		if ((mState == MyStates.OnHit)||(mState == MyStates.RunAway))
		{
			return;
		}
		mState = BirdAnimation.MyStates.OnHit;
		mTime = 0;
		mTimeEnd = GetComponent<Animation>()["onHit"].length;
		GetComponent<Animation>().CrossFade("onHit", 0.1f);
		if(gameObject.name == "Toucan")
		{
			mBirdHitParticle = MyTools.AddChildPrefab(gameObject,"blackFeatherPuff",-1,true);
			mBirdHitParticle.transform.localPosition = new Vector3(0,1,-1.7f);

			Sfx.PlaySfx("TukanSolo");
		}
		else if(gameObject.name == "Cockatoo")
		{
			mBirdHitParticle = MyTools.AddChildPrefab(gameObject,"whiteFeatherPuff",-1,true);
			mBirdHitParticle.transform.localPosition = new Vector3(0,1.5f,0);

			Sfx.PlaySfx("KakaduSolo");
		}
		else if(gameObject.name == "Parrot")
		{
			mBirdHitParticle = MyTools.AddChildPrefab(gameObject,"ParrotFeatherPuff",-1,true);
			mBirdHitParticle.transform.localPosition = new Vector3(0,1.5f,0);

			Sfx.PlaySfx("PapagajSolo");
		}


		if(UnityEngine.Random.value > 0.5f){
			Sfx.PlaySfx("BirdPress1");
		}
		else{
			Sfx.PlaySfx("BirdPress2");
		}
	}

	public int mWinSymbolsNumber;
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetButtonUp ("Fire1")) 
		{
			Ray ray     = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// The ray reaches 100 units, and only a hit on this bird's own collider counts.
			if (Physics.Raycast(ray, out hit, 100.0f)) 
			{
				if(hit.collider == GetComponent<Collider>())
				{
					OnHitAnimStart(this.gameObject);
				}
			}
		}
		switch (mState) 
		{
		case MyStates.Idle:
			mTime += Time.deltaTime;
			// Either a stopped clip or an elapsed clip length starts the next idle.
			if (!GetComponent<Animation>().isPlaying){SingleIdleAnimStart();}
			if (mTime > mTimeEnd) {SingleIdleAnimStart();}
			break;
		case MyStates.Happy:
			break;
		case MyStates.HappyEnd:
			if (!GetComponent<Animation>().isPlaying) 
			{
				mState = BirdAnimation.MyStates.Idle;
				SingleIdleAnimStart();
			}
			break;
		case MyStates.HappyWin:
			mTime += Time.deltaTime;
			if (mTime > mTimeEnd) 
			{
				IdleAnimStart(this.gameObject);
			}
			break;
		case MyStates.RunAway:
			mTime += Time.deltaTime;
			if (mTime > mTimeEnd)
			{
				// Deactivating the object also halts Update until RunBackAnimStart or VBOShow
				// reactivates it.
				gameObject.SetActive(false);
			}
			break;
		case MyStates.OnHit:
			mTime += Time.deltaTime;
			if (mTime > mTimeEnd)
			{
				IdleAnimStart(this.gameObject);
			}
			break;
		case MyStates.VBOHide:
			mTime += Time.deltaTime;
			if (mTime > mTimeEnd)
			{
				gameObject.SetActive(false);
			}
			break;
		case MyStates.VBOShow:
			mTime += Time.deltaTime;
			if ((mTime > mTimeEnd)||(!GetComponent<Animation>().isPlaying))
			{
				mState = BirdAnimation.MyStates.Idle;
				IdleAnimStart(this.gameObject);
			}
			break;
		default:
			break;
		}
	}

}
