/*
 * Drives one background human through a timed clip state machine. Awake groups the inspector clip
 * lists into arrays indexed by seat: 0 and 1 at the table, 2 at the barrel. Update advances mTime
 * each frame and picks the next clip once mTimeEnd passes. Idle cycles random idle clips, with an
 * occasional special idle, and after lingering at seat 0 it wanders to another seat through
 * transition clips. SetAnimHappy first walks the human back to seat 0, then plays happy or
 * big-happy clips, looping up to a time cap if asked. Clips are played by name, so names must
 * match the Animation component's states.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BgHumanIrishAnimation : MonoBehaviour {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no instance is alive.
	/// </summary>
	public static BgHumanIrishAnimation mInstance = null;

	// There are 3 positions of Hummans
	//  0 - in the middle bottom sitting at the table
	//  1 - in the middle up sitting at the table
	//  2 - in the left sitint at the barel
	public int mMainIdleGyakorisag = 5;
	/// <summary>
	/// Checked only at seat 0, against mTimePosition, after an idle clip ends.
	/// </summary>
	public float mIdlePosWait = 3.5f; // wait time in one position for idle humman

	/// <summary>
	/// Exclusive upper bound for seats picked by the idle wander and by clicks; with 2, only seats
	/// 0 and 1 are chosen there, though callers may pass 2 to SetChangePosition.
	/// </summary>
	public int mAnimPosCount = 2; //number of position

	// idles and specIdles
	// +we have a list of animations specific to each position
	public List<AnimationClip> mIdle0 = new List<AnimationClip>();
	public List<AnimationClip> mIdle1 = new List<AnimationClip>();
	public List<AnimationClip> mIdle2 = new List<AnimationClip>();
	/// <summary>
	/// Indexed by mHumanPosition; Awake fills it from the three public lists.
	/// </summary>
	List<AnimationClip>[] mIdles;

	public List<AnimationClip> mSpecIdle0 = new List<AnimationClip>();
	public List<AnimationClip> mSpecIdle1 = new List<AnimationClip>();
	public List<AnimationClip> mSpecIdle2 = new List<AnimationClip>();
	List<AnimationClip>[] mSpecIdles;

	public List<AnimationClip> mHappy0 = new List<AnimationClip>();
	public List<AnimationClip> mHappy1 = new List<AnimationClip>();
	public List<AnimationClip> mHappy2 = new List<AnimationClip>();
	List<AnimationClip>[] mHappys;

	public List<AnimationClip> mBigHappy0 = new List<AnimationClip>();
	public List<AnimationClip> mBigHappy1 = new List<AnimationClip>();
	public List<AnimationClip> mBigHappy2 = new List<AnimationClip>();
	List<AnimationClip>[] mBigHappys;	

	//Animations for changing the position of the human
	public List<AnimationClip> m0to1 = new List<AnimationClip>();
	public List<AnimationClip> m0to2 = new List<AnimationClip>();
	public List<AnimationClip> m1to0 = new List<AnimationClip>();
	public List<AnimationClip> m1to2 = new List<AnimationClip>();
	public List<AnimationClip> m2to0 = new List<AnimationClip>();
	public List<AnimationClip> m2to1 = new List<AnimationClip>();
	/// <summary>
	/// Indexed as [from,to]; the diagonal stays null, so SetChangePosition returns before indexing
	/// when from equals to.
	/// </summary>
	List<AnimationClip>[,] mAnimTo;

	public enum MyStates {
		Idle,
		ChangePos,
		Happy,
		Bored,
		WatchSpin,
		OnHit,
	};
	
	MyStates  mState;
	/// <summary>
	/// Name of the clip last crossfaded; SpecEffectOnAnim and StartSpecAnimHappyEnd read it to
	/// choose follow-up effects.
	/// </summary>
	string    strLastAnimName;
	
	void OnDestroy(){
		mInstance = null;
	}

	/// <summary>
	/// When true, the idle wander and click moves are suppressed; it is cleared when a happy
	/// sequence ends.
	/// </summary>
	bool mIdleDontChangePos = false;
	/// <summary>
	/// Keeps two special idles from playing in a row.
	/// </summary>
	bool mIsLastIdleSpec = false;
	void Awake (){
		mInstance = this;

		mIdles = new List<AnimationClip>[3];
		mIdles[0] = mIdle0;
		mIdles[1] = mIdle1;
		mIdles[2] = mIdle2;

		mSpecIdles = new List<AnimationClip>[3];
		mSpecIdles[0] = mSpecIdle0;
		mSpecIdles[1] = mSpecIdle1;
		mSpecIdles[2] = mSpecIdle2;

		mHappys = new List<AnimationClip>[3];
		mHappys[0] = mHappy0;
		mHappys[1] = mHappy1;
		mHappys[2] = mHappy2;

		mBigHappys = new List<AnimationClip>[3];
		mBigHappys[0] = mBigHappy0;
		mBigHappys[1] = mBigHappy1;
		mBigHappys[2] = mBigHappy2;

		mAnimTo = new List<AnimationClip>[3,3];
		mAnimTo[0,1] = m0to1;
		mAnimTo[0,2] = m0to2;

		mAnimTo[1,0] = m1to0;
		mAnimTo[1,2] = m1to2;

		mAnimTo[2,0] = m2to0;
		mAnimTo[2,1] = m2to1;

		mHumanPosition  = 0;
		mTimePosition = 0;

		mIsWaitingHappy = false;
		mBigWinHappy    = false;
		mIdleDontChangePos = false;
		mIsLastIdleSpec = false;
		mSfxHappy1 = -1;

		// Runs after the arrays exist, since SetAnimIdle indexes them, and gives Update a valid
		// state and mTimeEnd from the first frame.
		SetAnimIdle ();
	}

	float     mTime;
	float     mTimeEnd;
	bool      mIsLoop;
	float     mDelay;
	/// <summary>
	/// Happy clip index requested by SetAnimHappy; a negative or out-of-range value falls back to a
	/// random clip.
	/// </summary>
	int       mFixAnim;
	/// <summary>
	/// Loop cap in seconds, measured by mTimePosition; zero or negative loops without limit.
	/// </summary>
	float     mIfLoopMaxTime;
	bool      mIsWaitingHappy;
	bool      mBigWinHappy;
	int       mHumanPosition;
	/// <summary>
	/// Seconds spent at the current seat while idle, or seconds since SetAnimHappy while happy;
	/// reset on every seat change.
	/// </summary>
	float     mTimePosition;
	/// <summary>
	/// Handle from Sfx.PlaySfx for the happy step sound, -1 when none is held.
	/// </summary>
	int       mSfxHappy1;

	/// <summary>
	/// Stops the held happy sound and hides the game's effect object; each new idle or transition
	/// calls it so the effect does not outlive its dance.
	/// </summary>
	public void StopSpec(){
		if (mSfxHappy1 >= 0) {
			Sfx.StopSfx(mSfxHappy1);
			mSfxHappy1 = -1;
		}

		IrishGame.mInstance.mRonkFx.SetActive(false);

	}

	public void SetAnimIdle(){
		// A pending happy first moves to seat 0; the transition ends in SetAnimHappy's path back
		// here, which then reaches StartAnimHappy.
		if (mIsWaitingHappy) {
			if (mHumanPosition != 0) {
				SetChangePosition (0);
			} else {
				StartAnimHappy ();
			}
		} else {
			// With no idle clips for this seat, the state, timer and clip are left unchanged.
			if( mIdles[mHumanPosition].Count == 0){
				return;
			}
			if (!mIsLastIdleSpec && mSpecIdles [mHumanPosition].Count > 0 && Random.Range (0, mMainIdleGyakorisag) == 0) {
				int lIdx = Random.Range (0, mSpecIdles [mHumanPosition].Count);
				strLastAnimName = mSpecIdles [mHumanPosition] [lIdx].name;
				GetComponent<Animation> ().CrossFade (strLastAnimName, 0.2f);
				// Special idles end at 90% of their length so the crossfade to the next clip
				// begins before the clip finishes.
				mTimeEnd = GetComponent<Animation> () [strLastAnimName].length * 0.9f;
				mIsLastIdleSpec = true;
			} else {
				int lIdx = Random.Range (0, mIdles [mHumanPosition].Count);
				strLastAnimName = mIdles [mHumanPosition] [lIdx].name;
				GetComponent<Animation> ().CrossFade (strLastAnimName, 0.2f);
				mTimeEnd = GetComponent<Animation> () [strLastAnimName].length;
				mIsLastIdleSpec = false;
			}

			// The delays time the effect inside those clips; the coroutine rechecks the name, so a
			// clip replaced in the meantime gets no effect.
			if(DGame.mGameID == "irish"){
				if(strLastAnimName == "sitting_smoke"){
					StartCoroutine(SpecEffectOnAnim(3.5f));
				}
				else if(strLastAnimName == "standing_drinkBeer"){
					StartCoroutine(SpecEffectOnAnim(1.9f));
				}
			}

			mState = MyStates.Idle;
			mTime = 0.0f;

			StopSpec();
		}
	}

	/// <summary>
	/// Starts every StuffHere component whose myId matches the clip: 0 for the smoke clip, 1 for
	/// the beer clip.
	/// </summary>
	IEnumerator SpecEffectOnAnim(float delay = 1){
		yield return new WaitForSeconds(delay);

		if(strLastAnimName == "sitting_smoke"){
			StuffHere[] sh = gameObject.GetComponents<StuffHere>();
			for(int i = 0;i<sh.Length;i++){
				if(sh[i].myId == 0){//smoke recnik
					sh[i].StartStuffHere();
				}
			}
		}
		else if(strLastAnimName == "standing_drinkBeer"){
			StuffHere[] sh = gameObject.GetComponents<StuffHere>();
			for(int i = 0;i<sh.Length;i++){
				if(sh[i].myId == 1){//beer recnik
					sh[i].StartStuffHere();
				}
			}
		}
	}

	/// <summary>
	/// Waits 0.4 s, then starts Push on the game space object.
	/// </summary>
	IEnumerator StartPushDelay(){
		yield return new WaitForSeconds(0.4f);
		IrishGame.mInstance.mGameSpace.GetComponent<Push>().StartPush();
	}

	/// <summary>
	/// Plays a random transition at 1.5x speed and ends its state early: mTimeEnd = length*0.8/1.5,
	/// so a 3 s clip yields 1.6 s. The seat is updated at once, so later calls already see the
	/// target. With the same seat or no transition clip, it goes straight to idle or to the pending
	/// happy.
	/// </summary>
	public void SetChangePosition(int toPos, bool aIdleDontChangePos = false){
		mIdleDontChangePos = aIdleDontChangePos;
		if (mHumanPosition == toPos) {
			SetAnimIdle(); // is the same position
			return;
		}
		if (mAnimTo[mHumanPosition, toPos].Count == 0) {
			if (mIsWaitingHappy) {
				StartAnimHappy();
			} else {
				SetAnimIdle();
			}
			return;
		}
		int lIdx = Random.Range (0, mAnimTo [mHumanPosition, toPos].Count);
		strLastAnimName = mAnimTo [mHumanPosition, toPos] [lIdx].name;
		GetComponent<Animation>()[strLastAnimName].speed = 1.5f;
		GetComponent<Animation> ().CrossFade (strLastAnimName, 0.2f);
		mTimeEnd = GetComponent<Animation> () [strLastAnimName].length*0.8f / GetComponent<Animation>()[strLastAnimName].speed;
		mHumanPosition = toPos;
		mTimePosition = 0;
		
		mState  = MyStates.ChangePos;
		mTime   = 0.0f;
		
		StopSpec ();
	}

	/// <summary>
	/// Stores the happy parameters and routes through SetAnimIdle, which starts happy at seat 0 or
	/// first moves there. aIsLoop repeats happy clips until anIfLoopMaxTime, if that is positive.
	/// </summary>
	public void SetAnimHappy(bool aIsLoop = false, float aDelay = 0, int aFixAnim = -1, float anIfLoopMaxTime = -1, bool aBigWinHappy = false){
		mIsWaitingHappy = true;
		mBigWinHappy = aBigWinHappy;
		mTimePosition = 0;
		
		mIsLoop  = aIsLoop;
		mDelay   = aDelay;
		mFixAnim = aFixAnim;
		mIfLoopMaxTime   = anIfLoopMaxTime;

		SetAnimIdle();
	}

	void StartAnimHappy(){
		// Cleared first so that the SetAnimIdle fallback below plays an idle instead of returning
		// here.
		mIsWaitingHappy = false;

		if( (( mBigWinHappy ) && ( mBigHappys[mHumanPosition].Count == 0)) || 
		    ((!mBigWinHappy ) && (  mHappys[mHumanPosition].Count == 0))
		   ){
			SetAnimIdle();
			return;
		}
		int    lIdx = mFixAnim;
		strLastAnimName = string.Empty;
		if (mBigWinHappy){
			StopSpec ();
			// For example, mFixAnim 1 with two clips plays index 1, while mFixAnim 2 or -1 picks a
			// random clip.
			if( (mFixAnim < 0) || (mFixAnim >= mBigHappys[mHumanPosition].Count) ){
				lIdx = Random.Range (0,   mBigHappys[mHumanPosition].Count);
			}
			strLastAnimName = mBigHappys[mHumanPosition][lIdx].name;

			if(DGame.mGameID == "irish"){
				if(mHumanPosition == 0 && lIdx == 0){
				}
			}
		}
		else{
			if ((mFixAnim < 0) || (mFixAnim >= mHappys [mHumanPosition].Count)) {
				lIdx = Random.Range (0, mHappys [mHumanPosition].Count);
			}
			strLastAnimName = mHappys[mHumanPosition][lIdx].name;
			if(DGame.mGameID == "irish"){
				// Happy clip 0 at seat 0 starts the step sound and the effect object; StopSpec
				// clears both when the next idle or transition starts.
				if(mHumanPosition == 0 && lIdx == 0){
					if(mSfxHappy1 <= 0){
						mSfxHappy1 = Sfx.PlaySfx("IrishStep");
					}

					IrishGame.mInstance.mRonkFx.SetActive(true);

				}
			}
		}
		
		
		GetComponent<Animation> ().CrossFade (strLastAnimName, 0.3f);
		mTimeEnd = GetComponent<Animation> () [strLastAnimName].length;
		mState  = MyStates.Happy;
		mTime   = 0.0f;
	}

	/// <summary>
	/// For the first happy clip at seat 0 in the irish game, this plays "dance_finish" as an Idle
	/// state that ends at 80% of its length. Every other case returns to a random idle.
	/// </summary>
	void StartSpecAnimHappyEnd(){
		mIdleDontChangePos = false;
		StopSpec ();

		//ovo je samo za Irish happy0 pa da se rukama jedan i onda mahnu s dvije
		if(DGame.mGameID == "irish" && mHumanPosition == 0 && strLastAnimName == mHappys[mHumanPosition][0].name){ 
			string lAnim = "dance_finish";
			GetComponent<Animation> ().CrossFade (lAnim, 0.3f);
			mTimeEnd = GetComponent<Animation> () [lAnim].length*0.8f;
			mState  = MyStates.Idle;
			mTime   = 0.0f;
			mTimePosition = 0;
		}
		else{
			SetAnimIdle();
		}
	}

	/// <summary>
	/// Ignored while pinned or while a happy or transition clip runs, and unless some transition
	/// clip leaves the current seat.
	/// </summary>
	void OnHitAnimStart(){
		if (mIdleDontChangePos) {
			return;
		}

		if ((mState == MyStates.Happy)||(mState == MyStates.ChangePos)) {
			return;
		}
		bool lHasTarget = false;
		for (int i = 0; i < mAnimPosCount; i++) {
			if (i != mHumanPosition && mAnimTo [mHumanPosition, i].Count > 0) {
				lHasTarget = true;
			}
		}
		if (!lHasTarget) {
			return;
		}
		// Adds 1..count-1 modulo count to get another seat; with count 2, seat 0 gives 1 and seat
		// 1 gives 0. The loop retries until a seat with a transition clip comes up, and the check
		// above ensures one exists.
		int lNewPos = (mHumanPosition + Random.Range (1, mAnimPosCount)) % mAnimPosCount;
		while (mAnimTo [mHumanPosition, lNewPos].Count==0) {
			lNewPos = Random.Range(0, mAnimPosCount);
			if(lNewPos == mHumanPosition){
				lNewPos = (mHumanPosition + Random.Range (1, mAnimPosCount)) % mAnimPosCount;
			}
		}
		SetChangePosition (lNewPos);
	}

	
	// Update is called once per frame
	void Update () {
		// On click release, a ray from the main camera reaching 1000 units reacts only when it
		// hits this object's own collider.
		if (Input.GetButtonUp ("Fire1")) {
			Ray ray     = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 1000.0f)) {
				if(hit.collider == GetComponent<Collider>()){
					OnHitAnimStart ();
				}
			}
		}
		switch (mState) {
		case MyStates.Idle:
			mTime += Time.deltaTime;
			mTimePosition += Time.deltaTime;
			if (mTime > mTimeEnd) {
				// Random.Range(1, count) excludes seat 0, so with count 2 the human always goes to
				// seat 1.
				if((!mIdleDontChangePos)&&(mHumanPosition == 0)&&(mTimePosition>mIdlePosWait)){
					SetChangePosition(Random.Range(1,mAnimPosCount));
				}
				else{
					SetAnimIdle();
				}
			}
			break;
		case MyStates.ChangePos:
			mTime += Time.deltaTime;
			if (mTime > mTimeEnd) {
				SetAnimIdle();
			}
			break;
		case MyStates.Happy:
			mTime += Time.deltaTime;
			mTimePosition += Time.deltaTime;
			// Also ends the clip when the Animation has stopped playing before mTimeEnd.
			if ((mTime > mTimeEnd)||(!GetComponent<Animation>().isPlaying)) {
				if(mIsLoop){
					// Without a positive cap, happy clips repeat until another call changes the
					// state.
					if((mIfLoopMaxTime>0)&&(mTimePosition>mIfLoopMaxTime)){
						StartSpecAnimHappyEnd();
					}
					else{
						StartAnimHappy ();
					}
				}
				else{
					StartSpecAnimHappyEnd();
				}
			}
			break;
		default:
			break;
		}
	}
}
