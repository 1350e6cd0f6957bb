/*
 * Drives one cat's animation from the clips on its Animation component: it loops idle clips, falls
 * asleep and wakes up, plays win clips, and reacts to being clicked. SetStartValue attaches and
 * configures the component. HappyAnimStart is called from outside when a win happens, and Update
 * then advances the timers. Two fields share the state: mState picks which branch of Update runs,
 * and mSleepState holds the current phase within it. Each phase stores its clip length in mTimeEnd
 * and counts mTime up to it, then either SingleIdleAnimStart or the Update branch chooses the next
 * clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class CatAnimation : MonoBehaviour {
	/// <summary>
	/// Only Idle, Happy and OnHit are ever assigned in this class, so the other values never reach
	/// the switch in Update.
	/// </summary>
	public enum MyStates {
		Idle = 0,
		Happy = 1,
		HappyWin = 2,
		HappyEnd = 3,
		RunAway = 4,
		RunBack = 5,
		OnHit = 6,
	}

	/// <summary>
	/// Filled by SetStartValue from the clip names. mActAnim and mActHappyAnim are indexes into
	/// these lists.
	/// </summary>
	private List<string>	mIdleAnimationsName = new List<string>();
	private List<string>	mHappyAnimationsName = new List<string>();

	private MyStates 	mState;
	private int 		myId;
	/// <summary>
	/// mTime is the time spent in the current phase and mTimeEnd is that phase's length. Every
	/// phase change resets mTime to 0.
	/// </summary>
	private float 		mTime;
	private float 		mTimeEnd;

	/// <summary>
	/// mPrevAnim is kept only so that the same idle clip is not picked twice in a row.
	/// </summary>
	private int 		mPrevAnim;
	private int 		mActAnim;
	private int			mActHappyAnim;

	private bool		mIsMeow;


	/// <summary>
	/// Value 5 is also used, while a win clip is looping in the Happy state.
	/// </summary>
	private int			mSleepState;		// 0 - idle, 1 - start sleep, 2 - sleeping, 3 - wakw up, 4 - onhit
	/// <summary>
	/// mSleepNumber is how many sleep loops to play before waking, and mActSleepCount counts the
	/// loops played so far.
	/// </summary>
	private int 		mSleepNumber;
	private int			mActSleepCount;

	/// <summary>
	/// Multiplier on the win clip length: the win phase lasts the clip length times this value.
	/// </summary>
	private int			mHappyCnt;
	/// <summary>
	/// A win whose mSymbol equals this value makes the cat happy. Names not listed below leave it
	/// at 0.
	/// </summary>
	private int			mWinSymbolsNumber;

	private GameObject	mParticleZZZ;


	/// <summary>
	/// Must run before HappyAnimStart, because that method reads the component this adds. The
	/// object needs an Animation component, since it is used without a null check.
	/// </summary>
	public static void SetStartValue(GameObject go) {
		CatAnimation comp = go.AddComponent<CatAnimation>();


		comp.mIdleAnimationsName  = new List<string>();
		comp.mHappyAnimationsName  = new List<string>();

		// The match ignores case. A clip whose name contains both "idle" and "win" goes only into
		// the idle list.
		foreach (AnimationState state in comp.GetComponent<Animation>()) { 
			if (state.name.ToLower().Contains("idle")) comp.mIdleAnimationsName.Add(state.name);
			else if (state.name.ToLower().Contains("win")) comp.mHappyAnimationsName.Add(state.name);
		}

		comp.GetComponent<Animation>().cullingType = AnimationCullingType.AlwaysAnimate;


		// myId picks the meow sound and the meow timing. Any other object name leaves it at 0.
		comp.mHappyCnt = 4;
		if (go.name == "BlueKitty") {
			comp.myId = 1;
			comp.mHappyCnt = 5;
		}
		else if (go.name == "Panther_Cat") comp.myId = 2;
		else if (go.name == "tuxedo_cat_anim") comp.myId = 3;
		else if (go.name == "Burma_Cat") comp.myId = 4;

		// Only these two cats get the floating sleep particles, which are placed above the head.
		if (go.name == "Panther_Cat" || go.name == "tuxedo_cat_anim") {
			comp.mParticleZZZ = MyTools.AddChildPrefab(comp.gameObject, "ZZZzzzZZZ", -1 , true);
			comp.mParticleZZZ.transform.localPosition = new Vector3(-0.3f, 1.4f, 0f);
		}


		comp.mSleepState = 0;
		// A cat that has a "sleep" clip starts asleep. Random.Range with ints excludes the
		// maximum, so it sleeps 4 to 17 loops.
		if (comp.GetComponent<Animation>()["sleep"] != null) {
			comp.mSleepState = 2;
			comp.mSleepNumber = Random.Range(4, 18); 
			comp.mActSleepCount = 0;
			comp.mTime = 0;
			comp.mTimeEnd = comp.GetComponent<Animation>()["sleep"].length;
			comp.GetComponent<Animation>().Play("sleep");
		}

		comp.mState = MyStates.Idle;
		// If the cat starts asleep, this call already counts one sleep loop: mActSleepCount
		// becomes 1 and the sleep clip keeps playing.
		comp.SingleIdleAnimStart();



		if (comp.gameObject.name == "Panther_Cat") comp.mWinSymbolsNumber = 4;
		else if (comp.gameObject.name == "BlueKitty") comp.mWinSymbolsNumber = 5;
		else if (comp.gameObject.name == "tuxedo_cat_anim") comp.mWinSymbolsNumber = 6;
		else if (comp.gameObject.name == "Burma_Cat") comp.mWinSymbolsNumber = 7;
	}


	/// <summary>
	/// Called whenever the current idle-side clip ends. It advances the sleep cycle 0 → 1 → 2
	/// (repeated) → 3 → 0, or picks a new idle clip. With no idle clips it does nothing beyond
	/// setting Idle.
	/// </summary>
	private void SingleIdleAnimStart() {
		mState = MyStates.Idle;
		if (mIdleAnimationsName.Count < 1) return;

		// From plain idle, a cat that has a "beginSleep" clip always goes straight back to falling
		// asleep. Only cats without that clip cycle through random idle clips.
		if (mSleepState == 0) {
			if (GetComponent<Animation>()["beginSleep"] != null) {
				mSleepState = 1;
				mTime = 0;
				mTimeEnd = GetComponent<Animation>()["beginSleep"].length;
				GetComponent<Animation>().CrossFade("beginSleep", 0.1f);
				if (mParticleZZZ != null) mParticleZZZ.GetComponent<ParticleSystem>().Play();
			}
			else {
				mPrevAnim = mActAnim;
				mActAnim = Random.Range(0, mIdleAnimationsName.Count);
				// Avoids a repeat. For example, with 3 clips, previous 2 and a draw of 2, the
				// result is (2+1)%3 = 0. With a single clip the result is always 0.
				if (mActAnim == mPrevAnim) mActAnim = (mActAnim + 1) % mIdleAnimationsName.Count;
				if (mActAnim > mIdleAnimationsName.Count) mActAnim = 0;
				mTime = 0;
				mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
				GetComponent<Animation>().CrossFade(mIdleAnimationsName[mActAnim], 0.1f);
			}
		}
		else if (mSleepState == 1) {
			// Falling asleep has ended, so the sleep loop starts with a fresh random loop count.
			mSleepState = 2;
			mSleepNumber = Random.Range(4, 18); 
			mActSleepCount = 0;
			mTime = 0;
			mTimeEnd = GetComponent<Animation>()["sleep"].length;
			GetComponent<Animation>().Play("sleep");
		}
		else if (mSleepState == 2) {
			// mTimeEnd is left as it is because the same sleep clip keeps looping. Once the count
			// passes mSleepNumber, for example 18 > 17, the cat wakes; this needs a "wakeUp" clip.
			mSleepState = 2;
			mTime = 0;
			mActSleepCount ++;
			if (mActSleepCount > mSleepNumber) {
				mSleepState = 3;
				mTime = 0;
				mTimeEnd = GetComponent<Animation>()["wakeUp"].length;
				GetComponent<Animation>().CrossFade("wakeUp", 0.1f);
				if (mParticleZZZ != null) mParticleZZZ.GetComponent<ParticleSystem>().Stop();
			}
		}
		else {
			// Reached after waking (3) and after the other phases (4, 5). The cat returns to plain
			// idle with a random clip that differs from the last one.
			mSleepState = 0;
			mPrevAnim = mActAnim;
			mActAnim = Random.Range(0, mIdleAnimationsName.Count);
			if (mActAnim == mPrevAnim) mActAnim = (mActAnim + 1) % mIdleAnimationsName.Count;
			if (mActAnim > mIdleAnimationsName.Count) mActAnim = 0;
			mTime = 0;
			mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
			GetComponent<Animation>().CrossFade(mIdleAnimationsName[mActAnim], 0.1f);
		}
	}
	/// <summary>
	/// aAllways 0 reacts only to a matching win symbol, 1 gives a longer celebration, and any other
	/// value reacts with the default length. aWining is read only when aAllways is 0.
	/// </summary>
	public static void HappyAnimStart(GameObject aCat, List<Wining> aWining, int aType, int aAllways = 0) {
		CatAnimation comp = aCat.GetComponent<CatAnimation>();
		bool winning = false;

		comp.mHappyCnt = 4;
		if (comp.myId == 1) comp.mHappyCnt = 5;

		// For example, if a cat's mWinSymbolsNumber is 4, it reacts only when some entry in
		// aWining has mSymbol 4.
		if (aAllways == 0) {
			for (int i = 0; i < aWining.Count; i++) {
				if (aWining[i].mSymbol == comp.mWinSymbolsNumber) winning = true;
			}
			if (winning == false) return;
		}
		else if (aAllways == 1) {
			comp.mHappyCnt = 8;
			if (comp.myId == 1) comp.mHappyCnt = 9;
		}
		comp.mState = MyStates.Happy;
		// A cat that is still falling asleep ignores the win. A sleeping cat first wakes, and the
		// Happy branch of Update starts the win clip once the wake-up ends.
		if (comp.mSleepState == 1) comp.mState = MyStates.Idle;
		else if (comp.mSleepState == 2 && comp.GetComponent<Animation>()["wakeUp"] != null) {
			comp.mSleepState = 3;
			comp.mTime = 0;
			comp.mTimeEnd = comp.GetComponent<Animation>()["wakeUp"].length;
			comp.GetComponent<Animation>().CrossFade("wakeUp", 0.1f);
			if (comp.mParticleZZZ != null) comp.mParticleZZZ.GetComponent<ParticleSystem>().Stop();
		}
		else if (comp.mSleepState == 3) {
			comp.mSleepState = 3;
		}
		else if (comp.mHappyAnimationsName.Count > 0) {
			// Without a "wakeUp" clip, a sleeping cat skips waking and starts the win clip
			// directly.
			comp.mActHappyAnim = Random.Range(0, comp.mHappyAnimationsName.Count);
			comp.GetComponent<Animation>().CrossFade(comp.mHappyAnimationsName[comp.mActHappyAnim], 0.25f);
			comp.mSleepState = 5;
			comp.mTime = 0;
			// For example, a 1.5 s win clip with mHappyCnt 4 gives a 6 s win phase, with the clip
			// repeating until the timer ends it.
			comp.mTimeEnd = comp.GetComponent<Animation>()[comp.mHappyAnimationsName[comp.mActHappyAnim]].length * comp.mHappyCnt;
		}
		else {
			// If there are no win clips, the cat just restarts idle and the state returns to Idle.
			comp.mSleepState = 0;
			comp.mActAnim = Random.Range(0, comp.mIdleAnimationsName.Count);
			comp.mTime = 0;
			comp.mTimeEnd = comp.GetComponent<Animation>()[comp.mIdleAnimationsName[comp.mActAnim]].length;
			comp.GetComponent<Animation>().CrossFade(comp.mIdleAnimationsName[comp.mActAnim], 0.1f);
			comp.mState = MyStates.Idle;
		}
	}

	void Start () {
	}

	/// <summary>
	/// The clip is chosen by cat id, for example "NewMeow1", and played with a random volume of
	/// 0.7–1 and pitch of 0.85–1.15 so that repeats sound different.
	/// </summary>
	void PLayMeow(int mId) {
		string meowStr = "NewMeow" + mId;
		int sfxId = Sfx.PlaySfx(meowStr);
		float vol = Random.Range(0.7f, 1f);
		Sfx.SetSfxVolume(sfxId, vol, false);
		Sfx.SetSfxPitch(sfxId, Random.Range(0.85f, 1.15f));
	}

	// Update is called once per frame
	void Update () {


		// A release of Fire1 casts a 100-unit ray from the main camera through the mouse, and only
		// a hit on this cat's own collider counts.
		if (Input.GetButtonUp("Fire1")) {
			Ray ray = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100f)) {
				if (hit.collider == this.GetComponent<Collider>()) {
					// A new click is ignored while the hit reaction is playing or while the cat is
					// falling asleep.
					if (mState != MyStates.OnHit && mSleepState != 1) {
						mState = MyStates.OnHit;
						mIsMeow = false;

						// A sleeping cat wakes before the hit clip plays; the OnHit branch below
						// chains "onHit" once the wake-up ends.
						if (mSleepState == 2 && GetComponent<Animation>()["wakeUp"] != null) {
							mSleepState = 3;
							mTime = 0;
							mTimeEnd = GetComponent<Animation>()["wakeUp"].length;
							GetComponent<Animation>().CrossFade("wakeUp", 0.2f);
							if (mParticleZZZ != null) mParticleZZZ.GetComponent<ParticleSystem>().Stop();
						}
						else if (mSleepState == 3) {
							mSleepState = 3;
						}
						else {
							// This needs an "onHit" clip. It also interrupts a running win phase,
							// because mState becomes OnHit.
							mSleepState = 4;
							mTime = 0;
							mTimeEnd = GetComponent<Animation>()["onHit"].length;
							GetComponent<Animation>().CrossFade("onHit", 0.2f);
						}
					}

				}
			}
		}

		switch (mState) {
		case MyStates.Idle:
			// Restarts when the clip stops playing or when the phase time runs out, whichever
			// comes first.
			mTime += Time.deltaTime;
			if (!GetComponent<Animation>().isPlaying) SingleIdleAnimStart();
			if (mTime > mTimeEnd) SingleIdleAnimStart();
			break;
		case MyStates.Happy:
			mTime += Time.deltaTime;
			// Waits for the wake-up to finish before starting the win clip; without win clips the
			// cat falls back to idle.
			if (mSleepState == 3) {
				if (mTime > mTimeEnd) {
					if (mHappyAnimationsName.Count > 0) {
						mActHappyAnim = Random.Range(0, mHappyAnimationsName.Count);
						GetComponent<Animation>().CrossFade(mHappyAnimationsName[mActHappyAnim], 0.5f);
						mSleepState = 5;
						mTime =  0;
						mTimeEnd = GetComponent<Animation>()[mHappyAnimationsName[mActHappyAnim]].length * mHappyCnt;
					}
					else {
						mSleepState = 0;
						mActAnim = Random.Range(0, mIdleAnimationsName.Count);
						mTime =  0;
						mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
						GetComponent<Animation>().CrossFade(mIdleAnimationsName[mActAnim], 0.25f);
						mState = MyStates.Idle;
					}
				}
			}
			else if (mSleepState == 5){
				// After the win phase, a cat with "beginSleep" falls asleep again;
				// SingleIdleAnimStart continues from phase 1 once that clip ends.
				if (mTime > mTimeEnd) {
					if (this.GetComponent<Animation>()["beginSleep"] != null) {
						mSleepState = 1;
						mTime = 0;
						mTimeEnd = GetComponent<Animation>()["beginSleep"].length;
						GetComponent<Animation>().CrossFade("beginSleep", 0.25f);
						if (mParticleZZZ != null) mParticleZZZ.GetComponent<ParticleSystem>().Play();
						mState = MyStates.Idle;
					}
					else {
						mSleepState = 0;
						mTime =  0;
						mState = MyStates.Idle;
						SingleIdleAnimStart();
					}
				}
			}
			break;
		case MyStates.OnHit:
			mTime += Time.deltaTime;
			// Waits for the wake-up clip to finish before playing the hit reaction.
			if (mSleepState == 3) {
				if (mTime > mTimeEnd) {
					mSleepState = 4;
					mTime = 0;
					mTimeEnd = GetComponent<Animation>()["onHit"].length;
					GetComponent<Animation>().CrossFade("onHit", 0.1f);
				}
			}
			else if (mSleepState == 4) {
				// The meow plays once per hit. Cat id 1 meows 0.4 s into the clip and the others
				// meow on the first frame.
				if (mIsMeow == false) {
					if (myId == 1) {
						if (mTime > 0.4f) {
							PLayMeow(myId);
							mIsMeow = true;
						}
					}
					else {
						PLayMeow(myId);
						mIsMeow = true;
					}
				}
				else {
					// When the hit clip ends, the cat returns to a random idle clip that is not
					// the previous one.
					if (mTime > mTimeEnd) {
						mPrevAnim = mActAnim;
						mActAnim = Random.Range(0, mIdleAnimationsName.Count);
						if (mActAnim == mPrevAnim) mActAnim = (mActAnim + 1) % mIdleAnimationsName.Count;
						if (mActAnim > mIdleAnimationsName.Count) mActAnim = 0;
						mTime = 0;
						mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
						GetComponent<Animation>().CrossFade(mIdleAnimationsName[mActAnim], 0.1f);
						mSleepState = 0;
						mState = MyStates.Idle;
					}
				}
			}
			break;
		}
	}
}
