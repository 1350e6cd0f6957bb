/*
 * Runs a timed animation state machine for a character with idle, mood and hit states, extended
 * with two idle-time errands that need a "Hans_PickUpCandy" clip. When idle draws its extra slot,
 * the character either picks up a jelly prop spawned in place, or walks along a SplineMoverMod2
 * path to a jelly near the spline's end, eats it and walks home. The walk runs as a nested
 * MyWalkStates sequence in Update, timed by mTime and the mover's progress, and ends only after
 * SplineMoverAtEnd or SplineMoverAtHome raises isWalk. Clicks start the hit reaction only while
 * idle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BgHumanHanselAnimation : MonoBehaviour{
               /// <summary>
               /// Set in Start and cleared in OnDestroy; with several instances it holds whichever
               /// started last.
               /// </summary>
               public static BgHumanHanselAnimation mInstance;

                   public string mMainIdle = string.Empty;
                             public int mMainIdleGyakorisagMin = 2;
                             public int mMainIdleGyakorisagMax = 5;

                                      public List<string> mIdleAnimationsName = new List<string>();
                     public List<string> mHappyAnimationsName = new List<string>();
                    public List<string> mBoredAnimationsName = new List<string>();
             public List<string> mWatchSpinAnimationsName = new List<string>();
           public List<string> mOnHitAnimationsName = new List<string>();
         public List<string> mWalkAnimationsName = new List<string>();

             /// <summary>
             /// Duration handed to the spline mover for each leg; SetAnimWalk overwrites it with 3
             /// s, so the inspector value is replaced by the first walk.
             /// </summary>
             public float walkTime = 1.0f;

          /// <summary>
          /// True means the next SetAnimIdle plays mMainIdle; random idle picks set it, main idle
          /// picks clear it.
          /// </summary>
          public bool mIsMainIdle = false;
            /// <summary>
            /// Only the y components are used: rotWalk is turned to before walking out, rotWalkBack
            /// on arrival, rotBase on the way home and set exactly at the end.
            /// </summary>
            public Vector3 rotBase;
          public Vector3 rotWalk;
            public Vector3 rotWalkBack;
                public GameObject[] splineGos;

                             /// <summary>
                             /// Fetched in Start; the walk relies on it and on its spline's end
                             /// object.
                             /// </summary>
                             SplineMoverMod2 sMover;
                    /// <summary>
                    /// Arrival flag raised by the spline mover callbacks; it is cleared before each
                    /// leg so that EndWalk reacts only to an arrival after the homeward leg began.
                    /// </summary>
                    bool isWalk = false;
                      Vector3 startWalkPos;
                         public Vector3 endWalkPos;
                         /// <summary>
                         /// The jelly prop of the current errand, scaled down and destroyed by the
                         /// pick-up step.
                         /// </summary>
                         GameObject mWalkJelly;
                 Vector3 mWalkJellyPos;

                 MyStates mState;
                     MyWalkStates mWalkState;
                     
     float mTime;
                           float mTimeEnd;

                      bool mIsLoop;

                            void OnDestroy() {
        mInstance = null;
    }

    // Use this for initialization
     void Start() {
        mInstance = this;

                      sMover = gameObject.GetComponent<SplineMoverMod2>();
            startWalkPos = gameObject.transform.localPosition;
        SetAnimIdle();
    }

    public void SetAnimIdle() {
               if (mIdleAnimationsName.Count == 0)
             return;
         mState = MyStates.Idle;
            mTime = 0;
            if (!mIsMainIdle || mMainIdle.Length <= 1) {
                      // Draws one index past the list: with 3 idle clips Range(0, 4) can give 3,
                      // which starts an errand instead of a clip.
                      int aRandom = UnityEngine.Random.Range(0, mIdleAnimationsName.Count + 1);

                           if(aRandom >= mIdleAnimationsName.Count){
                                 // Integer bounds give 0, 1 or 2, so the walk is chosen one time
                                 // in three and the in-place pick-up otherwise.
                                 float aRandom2 = UnityEngine.Random.Range(0, 3);
                      if(aRandom2 == 0){
                 SetAnimWalk(true);
             }else{
                 SetSimplePickUpCandy();
             }
         }else{
                                gameObject.GetComponent<Animation>().CrossFade(mIdleAnimationsName[aRandom], 0.2f);
                     int aM = 1;
         // The first idle clip loops two to four times; the others play once.
         if(aRandom == 0){
                 aM = UnityEngine.Random.Range(2, 5);
         }
                                mTimeEnd = gameObject.GetComponent<Animation>()[mIdleAnimationsName[aRandom]].length * aM;
                                }
                 // Also set after an errand starts, so the idle that follows a finished pick-up is
                 // the main idle.
                 mIsMainIdle = true;
         }else{
                                                  gameObject.GetComponent<Animation>().CrossFade(mMainIdle, 0.2f);
            mTimeEnd = gameObject.GetComponent<Animation>()[mMainIdle].length * UnityEngine.Random.Range(mMainIdleGyakorisagMin, mMainIdleGyakorisagMax);
            mIsMainIdle = false;
         }

    }

    public void SetAnimHappy(bool aIsLoop = false, float aDelay = 0, int aFixAnim = -1) {
               if (mHappyAnimationsName.Count == 0)
             return;
         mState = MyStates.Happy;
            // A negative start keeps Update from ending Happy on the old mTimeEnd during the
            // delay; for a 1 s delay mTime starts at -2.
            mTime = -(aDelay + 1);
            StartCoroutine(StartAnimHappy(aIsLoop, aDelay, aFixAnim));
        }

    private IEnumerator StartAnimHappy(bool aIsLoop, float aDelay, int aFixAnim) {

          yield return new WaitForSeconds(aDelay);

                if (mState == MyStates.Happy) {
            mIsLoop = aIsLoop;
                    mTime = 0;
                    int aRandom = aFixAnim;
               if (aFixAnim < 0 || aFixAnim >= mHappyAnimationsName.Count) {
                               aRandom = UnityEngine.Random.Range(0, mHappyAnimationsName.Count);
            }
             if (DGame.mGameID == "dragon") {
                                 Sfx.PlaySfx("DragonRoar" + UnityEngine.Random.Range(1, 5));
            }
             gameObject.GetComponent<Animation>().CrossFade(mHappyAnimationsName[aRandom], 0.2f);
                     mTimeEnd = gameObject.GetComponent<Animation>()[mHappyAnimationsName[aRandom]].length;
        }
    }

    public void SetAnimBored(bool aIsLoop = false) {
               if (mBoredAnimationsName.Count == 0)
             return;
         mIsLoop = aIsLoop;
        mState = MyStates.Bored;
            mTime = 0;
         int aRandom = UnityEngine.Random.Range(0, mBoredAnimationsName.Count);
               gameObject.GetComponent<Animation>().CrossFade(mBoredAnimationsName[aRandom], 0.2f);
             mTimeEnd = gameObject.GetComponent<Animation>()[mBoredAnimationsName[aRandom]].length;
    }

    public void SetAnimWatchSpin(bool aIsLoop = false) {
               if (mWatchSpinAnimationsName.Count == 0)
             return;
         mIsLoop = aIsLoop;
        mState = MyStates.WatchSpin;
            mTime = 0;
         int aRandom = UnityEngine.Random.Range(0, mWatchSpinAnimationsName.Count);
               gameObject.GetComponent<Animation>().CrossFade(mWatchSpinAnimationsName[aRandom], 0.2f);
             mTimeEnd = gameObject.GetComponent<Animation>()[mWatchSpinAnimationsName[aRandom]].length;
    }

    void OnHitAnimStart() {
               if (mState != MyStates.OnHit) {
            mState = MyStates.OnHit;
                    mTime = 0;
                  int aRandom = UnityEngine.Random.Range(0, mOnHitAnimationsName.Count);
               gameObject.GetComponent<Animation>().CrossFade(mOnHitAnimationsName[aRandom], 0.2f);
                     // The reaction ends at 80% of the clip length, handing back to idle before
                     // the clip finishes.
                     mTimeEnd = gameObject.GetComponent<Animation>()[mOnHitAnimationsName[aRandom]].length * 0.8f;
         }
    }

    void SetSimplePickUpCandy() {
               // Without a Hans_PickUpCandy clip on the Animation component the errand falls back
               // to a normal idle pick.
               if(!IsAnimationOrNot("Hans_PickUpCandy")){
                    SetAnimIdle();
                 return;
         }
         
         mWalkJelly = MyTools.AddChildPrefab(null, "Prefabs/jellyOnRoad", -1, false);
                   // Fixed spot for the prop; it shrinks to zero over 0.5 s after a 0.8 s delay
                   // and is destroyed after 2 s, while the clip plays.
                   mWalkJellyPos = new Vector3(-17.64f, -18.64f, -113.02f);
                    mWalkJelly.transform.localPosition = mWalkJellyPos;
            iTween.ScaleTo(mWalkJelly, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 0.8f));
                      Destroy(mWalkJelly.gameObject, 2f);
                     
                       gameObject.GetComponent<Animation>().CrossFade("Hans_PickUpCandy", 0.2f);
            // The state lasts 90% of the clip, after which Update returns to idle.
            mTimeEnd = gameObject.GetComponent<Animation>()["Hans_PickUpCandy"].length * 0.9f;
            
          Sfx.PlaySfx("Lolipop");
          
                 mState = MyStates.SimplePickUpCandy;
            mTime = 0;
         
    }

  private void SetAnimWalk(bool isStart)
    {
                       // Checks the pick-up clip rather than a walk clip because the walk ends by
                       // playing it.
                       if(!IsAnimationOrNot("Hans_PickUpCandy")){
                    SetAnimIdle();
                 return;
         }
                        if(mWalkAnimationsName.Count == 0) return;
             // Each call resets the leg duration to 3 s.
             walkTime = 3.0f;
            int aRandom = UnityEngine.Random.Range(0, mWalkAnimationsName.Count);
              gameObject.GetComponent<Animation>().CrossFade(mWalkAnimationsName[aRandom], 0.2f);
            // Resets the shared timer that the walk sub-states read as time since the last step.
            mTime = 0;
                      mState = MyStates.Walk;
        // True starts the outbound leg: the jelly appears 1.4 units along x from the spline's end
        // object and the character turns to rotWalk.y over 1 s; false is the homeward leg, which
        // waits in EndWalk for arrival.
        if(isStart){
             mWalkJelly = MyTools.AddChildPrefab(null, "Prefabs/jellyOnRoad", -1, false);
                     mWalkJellyPos = sMover.mSpline.GetEndObject().transform.position;
                   mWalkJellyPos.x = mWalkJellyPos.x + 1.4f;
                    mWalkJelly.transform.localPosition = mWalkJellyPos;
                           
                      iTween.RotateTo(gameObject, iTween.Hash("y", rotWalk.y,  "time", 1f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
                 mWalkState = MyWalkStates.StartRot;
        }else{
             mWalkState = MyWalkStates.EndWalk;
        }
    }

    /// <summary>
    /// Both callbacks only raise isWalk; Update decides which leg the arrival belongs to.
    /// </summary>
    public void SplineMoverAtEnd(){
                            isWalk = true;
    }
    public void SplineMoverAtHome(){
                    isWalk = true;  
    }
    private bool IsAnimationOrNot(string anAnimName)
    {
                      // Iterating an Animation component yields its AnimationStates, so this
                      // checks whether a clip of that name is attached.
                      foreach (AnimationState animState in gameObject.GetComponent<Animation>())
        {
                 if (animState.name == anAnimName)
            {
                 return true;
             }
         }
     return false;
    }

  public enum MyStates{Idle, Happy, Bored, WatchSpin, OnHit, SimplePickUpCandy, Walk};  
     
  public enum MyWalkStates{StartRot, StartWalk, EndRot, Wait, StartBack, EndWalk};  
     void Update() {
               // Only an idle character reacts to clicks, so errands and moods are never cut short
               // by one.
               if (Input.GetButtonUp("Fire1")) {
            Ray aRay = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
                    RaycastHit aHit;
            if (Physics.Raycast(aRay, out aHit, 100.0f)) {
                                if (aHit.collider == this.GetComponent<Collider>()) {
            if(mState == MyStates.Idle){
                                 OnHitAnimStart();                 
             }
                 }
             }

        }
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
                         SetAnimHappy(mIsLoop, 0 , -1);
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
                           // Forces the main idle after a hit.
                           mIsMainIdle = true;
                  SetAnimIdle();
                 }
                     break;
                     
                      case MyStates.SimplePickUpCandy:
                      mTime += Time.deltaTime;
                     if (mTime > mTimeEnd) {
                           SetAnimIdle();
                 }
                     break;
                     
                     // mTime keeps counting here and each sub-state resets it when it moves on,
                     // giving per-step elapsed time.
                     case MyStates.Walk:
                      mTime += Time.deltaTime;
                     
                       switch(mWalkState){
                 case MyWalkStates.StartRot:
                                  // After the 1 s turn, the mover starts at the current position
                                  // and runs to the end over walkTime, facing along the path.
                                  if(mTime>1){
                      sMover.LookToEnd = false;
            sMover.LookToAlongside = true;

                       sMover.SetBegining(gameObject.transform.position);
                sMover.TeleportBegin();
                     sMover.GoEnd(gameObject, walkTime);
                               isWalk = false;   
                         mTime = 0;
                       mWalkState = MyWalkStates.StartWalk;
                  }
                    break;
                     
                           case MyWalkStates.StartWalk:
                              // Waits on the mover's own timer rather than on an arrival callback;
                              // once it passes 0.95 the character turns to rotWalkBack over 0.5 s.
                              if(sMover.mTime>0.95f){
                          isWalk = false;
             iTween.RotateTo(gameObject, iTween.Hash("y", rotWalkBack.y,  "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
                      mTime = 0;
             mWalkState = MyWalkStates.EndRot;
         }
             break;
             
                 case MyWalkStates.EndRot:
                              if(mTime>0.5f){
                          // When the 0.5 s turn has passed, the main idle plays briefly before the
                          // pick-up.
                          gameObject.GetComponent<Animation>().CrossFade(mMainIdle, 0.2f);
                    mTime = 0;
              mWalkState = MyWalkStates.Wait;
          }
           break; 
                 case MyWalkStates.Wait:
                               if(mTime>0.2f){
                           // After 0.2 s the pick-up clip plays; the jelly starts shrinking 0.5 s
                           // later over 0.5 s and is destroyed after 1 s, and mTimeEnd, 90% of the
                           // clip, times the next step.
                           gameObject.GetComponent<Animation>().CrossFade("Hans_PickUpCandy", 0.2f);
            mTimeEnd = gameObject.GetComponent<Animation>()["Hans_PickUpCandy"].length * 0.9f;
            
          Sfx.PlaySfx("Lolipop");
                       iTween.ScaleTo(mWalkJelly, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 0.5f));
                      Destroy(mWalkJelly.gameObject, 1f);
                      
                                    mTime = 0;
             mWalkState = MyWalkStates.StartBack;
                   }
                    break;
                  case MyWalkStates.StartBack:
                                 // SetAnimWalk(false) switches to a walk clip and to EndWalk; the
                                 // turn to rotBase starts 0.7 s later and lasts 2 s while the
                                 // mover heads home over walkTime without path facing.
                                 if(mTime>mTimeEnd){
                          isWalk = false;
                          SetAnimWalk(false);
            iTween.RotateTo(gameObject, iTween.Hash("y", rotBase.y,  "time", 2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true,  "delay", 0.7f));
                             sMover.LookToEnd = false;
            sMover.LookToAlongside = false;
                                
            sMover.GoHome(gameObject, walkTime);
                   } 
                     break; 
                   
                    case MyWalkStates.EndWalk:
                            // The arrival callback ends the errand: rotation is set exactly to
                            // rotBase and the main idle is forced.
                            if(isWalk){
                     isWalk = false;
                      gameObject.transform.localEulerAngles = rotBase;
                          mIsMainIdle = true;
                 SetAnimIdle();
                    }
             break;
         }
         
         
                     
          break;
         }


    }

}
