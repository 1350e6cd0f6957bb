/*
 * Drives a background character's Animation component as a small timed state machine. Each SetAnim
 * method picks a clip, usually at random from its inspector list, cross-fades to it over 0.2 s and
 * stores the clip length in mTimeEnd. Update adds frame time to mTime and, once it passes
 * mTimeEnd, replays the same mood when looping or drops back to idle. Idle alternates between a
 * random idle clip and the main idle clip repeated several times. Clicking the object's collider
 * interrupts any state with a hit reaction, and the static mInstance lets other code reach the
 * running instance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BgHumanAnimation : MonoBehaviour{

    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null before the first frame and after
    /// destruction; with several instances it holds whichever one started last.
    /// </summary>
    public static BgHumanAnimation mInstance;

    public string mMainIdle = string.Empty;
    /// <summary>
    /// Bounds for how many times the main idle clip repeats; the integer Random.Range excludes the
    /// maximum, so 2 and 5 give 2, 3 or 4 repeats.
    /// </summary>
    public int mMainIdleGyakorisagMin = 2;
    public int mMainIdleGyakorisagMax = 5;

    public List<string> mIdleAnimationsName = new List<string>();
    public List<string> mHappyAnimationsName = new List<string>();
    public List<string> mBoredAnimationsName = new List<string>();
    public List<string> mWatchSpinAnimationsName = new List<string>();
    public List<string> mOnHitAnimationsName = new List<string>();

    /// <summary>
    /// True means the next SetAnimIdle plays mMainIdle; each idle call flips it, which makes random
    /// idles and the main idle alternate.
    /// </summary>
    public bool mIsMainIdle = false;

    MyStates mState;
    /// <summary>
    /// Seconds the current state lasts; Update compares the growing mTime against it every frame.
    /// </summary>
    float mTime;
    float mTimeEnd;

    /// <summary>
    /// Whether Update replays the Happy, Bored or WatchSpin state when it ends instead of returning
    /// to idle.
    /// </summary>
    bool mIsLoop;

    void OnDestroy() {
        mInstance = null;
    }

    // Use this for initialization
    void Start() {
        mInstance = this;
        SetAnimIdle();
    }

    public void SetAnimIdle() {
        // With no idle clips the call does nothing, leaving the state and timer as they were.
        if (mIdleAnimationsName.Count == 0) return;
        mState = MyStates.Idle;
        mTime = 0;
        // A main idle name shorter than two characters counts as absent, so only random idles
        // play.
        if (!mIsMainIdle || mMainIdle.Length <= 1) {
            int aRandom = UnityEngine.Random.Range(0, mIdleAnimationsName.Count);
            gameObject.GetComponent<Animation>().CrossFade(mIdleAnimationsName[aRandom], 0.2f);
            mTimeEnd = gameObject.GetComponent<Animation>()[mIdleAnimationsName[aRandom]].length;
            mIsMainIdle = true;
        } else {
            gameObject.GetComponent<Animation>().CrossFade(mMainIdle, 0.2f);
            // Example: a 1.5 s main idle with 3 drawn repeats keeps the idle state for 4.5 s
            // before the next pick.
            mTimeEnd = gameObject.GetComponent<Animation>()[mMainIdle].length * UnityEngine.Random.Range(mMainIdleGyakorisagMin, mMainIdleGyakorisagMax);
            mIsMainIdle = false;
        }
        
    }

    public void SetAnimHappy(bool aIsLoop = false, float aDelay = 0,int aFixAnim = -1){
        
        // Returns early on an inactive object, where Unity cannot start the coroutine below.
        if (!gameObject.activeSelf) { return; }

        if (mHappyAnimationsName.Count == 0) return;
        mState = MyStates.Happy;
        // Puts mTime below zero by the delay plus one second, so Update, still counting during the
        // wait, cannot reach the old mTimeEnd and end Happy before its clip starts; for a 2 s
        // delay it starts at -3 and is near -1 when the coroutine resumes.
        mTime = -(aDelay+1);
        StartCoroutine(StartAnimHappy(aIsLoop, aDelay, aFixAnim));
    }

    private IEnumerator StartAnimHappy(bool aIsLoop, float aDelay,int aFixAnim) {

        yield return new WaitForSeconds(aDelay);

        // If another state took over during the delay, the happy clip is dropped.
        if (mState == MyStates.Happy) {
            mIsLoop = aIsLoop;
            mTime = 0;
            int aRandom = aFixAnim;
            // An index outside the list, including the default -1, falls back to a random happy
            // clip.
            if (aFixAnim<0 || aFixAnim >= mHappyAnimationsName.Count) {
                aRandom = UnityEngine.Random.Range(0, mHappyAnimationsName.Count);
            }
            if (DGame.mGameID == "dragon") {
                // The integer Range excludes 5, so one of four numbered roar sounds plays.
                Sfx.PlaySfx("DragonRoar" + UnityEngine.Random.Range(1,5));
            }
            gameObject.GetComponent<Animation>().CrossFade(mHappyAnimationsName[aRandom], 0.2f);
            mTimeEnd = gameObject.GetComponent<Animation>()[mHappyAnimationsName[aRandom]].length;
        }
    }

    public void SetAnimBored( bool aIsLoop = false) {
        if (mBoredAnimationsName.Count == 0) return;
        mIsLoop = aIsLoop;
        mState = MyStates.Bored;
        mTime = 0;
        int aRandom = UnityEngine.Random.Range(0, mBoredAnimationsName.Count);
        gameObject.GetComponent<Animation>().CrossFade(mBoredAnimationsName[aRandom], 0.2f);
        mTimeEnd = gameObject.GetComponent<Animation>()[mBoredAnimationsName[aRandom]].length;
    }

    public void SetAnimWatchSpin(bool aIsLoop = false) {
        if (mWatchSpinAnimationsName.Count == 0) return;
        mIsLoop = aIsLoop;
        mState = MyStates.WatchSpin;
        mTime = 0;
        int aRandom = UnityEngine.Random.Range(0, mWatchSpinAnimationsName.Count);
        gameObject.GetComponent<Animation>().CrossFade(mWatchSpinAnimationsName[aRandom], 0.2f);
        mTimeEnd = gameObject.GetComponent<Animation>()[mWatchSpinAnimationsName[aRandom]].length;
    }

    void OnHitAnimStart() {
        // Clicks during an ongoing hit reaction do not restart it; any other state, looping or
        // not, is replaced.
        if (mState != MyStates.OnHit) {
            mState = MyStates.OnHit;
            mTime = 0;
            int aRandom = UnityEngine.Random.Range(0, mOnHitAnimationsName.Count);
            gameObject.GetComponent<Animation>().CrossFade(mOnHitAnimationsName[aRandom], 0.2f);
            mTimeEnd = gameObject.GetComponent<Animation>()[mOnHitAnimationsName[aRandom]].length;
        }
    }

    public enum MyStates { Idle, Happy, Bored, WatchSpin, OnHit };
    // Update is called once per frame
    void Update() {

        // Each released Fire1 press casts a ray of up to 100 units from the main camera through
        // the mouse; only a hit on this object's own collider triggers the reaction.
        if (Input.GetButtonUp("Fire1")) {
            Ray aRay = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit aHit;
            if (Physics.Raycast(aRay, out aHit, 100.0f)) {
                if (aHit.collider == this.GetComponent<Collider>()) {
                    OnHitAnimStart();
                }
            }

        }

        // Every state advances the same timer; looping moods re-enter their own setter, which
        // picks a fresh random clip and resets mTime.
        switch (mState) {
            case MyStates.Idle:
                mTime += Time.deltaTime;
                if (mTime > mTimeEnd) {
                    SetAnimIdle();
                }
                break;
            case MyStates.Happy:
                mTime += Time.deltaTime;
                if (mTime > mTimeEnd) {
                    if (mIsLoop) {
                        SetAnimHappy(mIsLoop,0,-1);
                    } else {
                        SetAnimIdle();
                    }
                }
                break;
            case MyStates.Bored:
                mTime += Time.deltaTime;
                if (mTime > mTimeEnd) {
                    if (mIsLoop) {
                        SetAnimBored(mIsLoop);
                    } else {
                        SetAnimIdle();
                    }
                }
                break;
            case MyStates.WatchSpin:
                mTime += Time.deltaTime;
                if (mTime > mTimeEnd) {
                    if (mIsLoop) {
                        SetAnimWatchSpin(mIsLoop);
                    } else {
                        SetAnimIdle();
                    }
                }
                break;
            case MyStates.OnHit:
                mTime += Time.deltaTime;
                if (mTime > mTimeEnd ) {
                    SetAnimIdle();
                }
                break;
        }

    }

}
