/*
 * Runs a neon big-win celebration as a per-frame state machine and keeps two background movers,
 * the coyote object and the UFO, drifting along x. The static BigWinStart shows the cowboys for
 * the current big-win level, opens the popup and sets the state to StartDialog. Update then pushes
 * the camera in, spins the cowboys, pulls the camera back, waits for PopUpEnd to clear mDialogOn,
 * and finally sends "BigWinEnd" to the receiver. Free spins take two calls: NeonCamera calls
 * SetStartPos when its intro move ends, and FreeSpinStartIfPossible arms the request. Update
 * starts the raise only once both flags are set, and FreeSpinEnd lowers everything again.
 */
using UnityEngine;
using System;
using System.Collections;

public class NeonBigWin : MonoBehaviour
{
    /// <summary>
    /// Singleton assigned in Start and cleared in OnDestroy; the static BigWinStart dereferences
    /// it, so it must not be called before this component's Start has run.
    /// </summary>
    public static NeonBigWin mInstance = null;

    private enum BigWinState
    {
        NOP,
        StartDialog,
        StartCamera,
        PlayBig,
        EndCamera,
        EndBig
    };

    public GameObject   coyote;
    private Vector3     coyotePos;
    /// <summary>
    /// Shared speed in units per second for both the coyote and the UFO in Update: 4.2 when idle,
    /// 24 during a big win, and 0 while the coyote is parked at x=-1800.
    /// </summary>
    private float       coyoteSpeed = 4.2f;

    public GameObject[] cowboys;
    private Vector3     mCamStartPos;
    /// <summary>
    /// Only the y and z of this target are used, so the camera keeps its current x when it zooms
    /// in.
    /// </summary>
    private Vector3     mCamEndPos = new Vector3(-21.33f, -8.3f, 90f);
    private string[]    mCowboysAnimations = {
        "densz",
        "hiphop"
    };
    /// <summary>
    /// Per-cowboy index into mCowboysAnimations, so cowboys 0 and 2 start on the first clip and
    /// cowboy 1 on the second. Update flips each entry with %2 whenever its clip runs out.
    /// </summary>
    private int[]       mCowboysActAnim = { 0, 1, 0 };
    /// <summary>
    /// Length of the clip each cowboy is playing and the time spent in it so far; Update compares
    /// the two to decide when to cross-fade to the other clip.
    /// </summary>
    private float[]    mCowboysAnimDurations = new float[3];
    private float[]    mCowboysTime = new float[3];
    private BigWinState mState = BigWinState.NOP;
    private GameObject 	mReceiver;
    private float mBigWinCoin;
    private bool mDialogOn = false;
    private float 		mCnt 		= 0f;

    /// <summary>
    /// Public early-exit request: once set, PlayBig moves to EndCamera as soon as at least 0.5 s
    /// have passed in that state, instead of waiting 7 s.
    /// </summary>
    public bool         mIsAnimationNeedEnd = false;
    private bool        mIsDanceRot = false;
    private int         sfxIndex = 0;

    public GameObject mHullocsillagGeneratorWin;

    public GameObject goGameSpace;

    public GameObject goUfffo;
    private bool isUfffo = false;
    private Vector3 ufffoPos;

    /// <summary>
    /// Base y of the game space, captured by SetStartPos; it is the reference for both the
    /// free-spin raise and the return.
    /// </summary>
    private Vector3     mGameSpaceStartPos;
    private bool        mStartCameraAtEnd = false;
    private bool        mFreeSpinIsPossible = false;

    private float       mFreeSpinAnimTime = 1.5f;

    /// <summary>
    /// -1 means no UFO sound is playing. The checks against it ensure at most one UFO sound is
    /// started and that it is stopped only once, whether the UFO leaves the screen or FreeSpinEnd
    /// runs.
    /// </summary>
    private int         mUFOSfxHandler = -1;

    /// <summary>
    /// Called by NeonCamera when its intro move ends. Any free-spin request made before this point
    /// waits in Update, because mGameSpaceStartPos would not yet hold the settled position.
    /// </summary>
    public void SetStartPos()
    {
        mGameSpaceStartPos = goGameSpace.transform.localPosition;
        mStartCameraAtEnd = true;
    }

    public void FreeSpinStartIfPossible()
    {
        mFreeSpinIsPossible = true;
    }

    /// <summary>
    /// Raises the camera 30 units above the resting y that NeonCamera recorded, over 1.5 s. The
    /// game space starts 0.1 s later with a 1.4 s tween, so both arrive together at t=1.5 s. The
    /// UFO is then placed at x=-120, and Update flies it right until it passes x=120.
    /// </summary>
    public IEnumerator FreeSpinStart()
    {
        mHullocsillagGeneratorWin.SetActive(true);

        float moveUp = 30f;

        iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
            "y",        NeonCamera.mInstance.vecCameraPos.y + moveUp,
            "time",     mFreeSpinAnimTime,
            "easetype", iTween.EaseType.easeInOutCubic, 
            "islocal",  true));

        yield return new WaitForSeconds(0.1f);

        iTween.MoveTo(goGameSpace, iTween.Hash(
            "y",        mGameSpaceStartPos.y + moveUp,
            "time",     mFreeSpinAnimTime - 0.1f,
            "easetype", iTween.EaseType.easeInOutCubic, 
            "islocal",  true));

        isUfffo = true;
        goUfffo.SetActive(true);
        goUfffo.transform.localPosition = new Vector3(-120f, 27f, 175f);

        if (mUFOSfxHandler < 0)
        {
            mUFOSfxHandler = Sfx.PlaySfx("UFO");
        }
    }

    /// <summary>
    /// Returns the camera and the game space to their recorded base y over 1.5 s. If the UFO is
    /// still flying, its sound is stopped here; the UFO object itself keeps moving until Update
    /// hides it.
    /// </summary>
    public void FreeSpinEnd()
    {
        mHullocsillagGeneratorWin.SetActive(false);

        iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
            "y",        NeonCamera.mInstance.vecCameraPos.y,
            "time",     mFreeSpinAnimTime,
            "easetype", iTween.EaseType.easeInOutCubic, 
            "islocal",  true));

        iTween.MoveTo(goGameSpace, iTween.Hash(
            "y",        mGameSpaceStartPos.y,
            "time",     mFreeSpinAnimTime,
            "easetype", iTween.EaseType.easeInOutCubic, 
            "islocal",  true));

        if (mUFOSfxHandler >= 0)
        {
            Sfx.StopSfx(mUFOSfxHandler);
            mUFOSfxHandler = -1;
        }
    }

    void OnDestroy() { mInstance = null; }

	/// <summary>
	/// The cowboys start hidden at zero scale so that the ScaleTo in BigWinStart grows them into
	/// view. The coyote starts at a random x in [-600, -400], well left of where it becomes
	/// visible.
	/// </summary>
	void Awake()
    {
        for (int i = 0; i < 3; ++i)
        {
            cowboys[i].gameObject.transform.localScale = Vector3.zero;
            cowboys[i].SetActive(false);
        }

        coyotePos = coyote.transform.localPosition;
        coyotePos.x = UnityEngine.Random.Range(-600f, -400f);
        coyote.transform.localPosition = coyotePos;

        mStartCameraAtEnd = false;
        mFreeSpinIsPossible = false;
    }

    void Start()
    {
        mInstance = this;
        
        isUfffo = false;

        goUfffo.SetActive(false);

        mUFOSfxHandler = -1;
    }

    /// <summary>
    /// All three cowboys are activated and started on their clips first; the level check afterwards
    /// hides some of them. Level 1 keeps only the middle cowboy, level 2 only the outer two, and
    /// any other level keeps all three.
    /// </summary>
    public static void BigWinStart(GameObject aReceiver, float aBigWinCoin)
    {
        mInstance.mIsDanceRot = false;
        mInstance.mIsAnimationNeedEnd = false;

        mInstance.mReceiver = aReceiver;
        mInstance.mBigWinCoin = aBigWinCoin;
        mInstance.mCowboysActAnim = new int[] { 0, 1, 0 };

        for (int i = 0; i < 3; ++i)
        {
            mInstance.cowboys[i].SetActive(true);
            iTween.ScaleTo(mInstance.cowboys[i], iTween.Hash(
                "x",        1,
                "y",        1,
                "z",        1,
                "time",     0.1f,
                "easetype", iTween.EaseType.easeInOutCubic, 
                "islocal",  true));
            mInstance.cowboys[i].GetComponent<Animation>().Play(mInstance.mCowboysAnimations[mInstance.mCowboysActAnim[i]]);
            mInstance.mCowboysAnimDurations[i] = mInstance.cowboys[i].GetComponent<Animation>()[mInstance.mCowboysAnimations[mInstance.mCowboysActAnim[i]]].length;
            mInstance.mCowboysTime[i] = 0f;
        }

        if (DGame.mInstance.GetBigWinLevel() == 1)
        {
            mInstance.cowboys[0].SetActive(false);
            mInstance.cowboys[2].SetActive(false);
        }
        else if (DGame.mInstance.GetBigWinLevel() == 2)
        {
            mInstance.cowboys[1].SetActive(false);
        }

        // The camera position is recorded here so that PlayBig can move the camera back to it.
        mInstance.mCamStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
        mInstance.coyoteSpeed = 24f;
        // If the coyote has not yet come past x=-60, it is parked at x=-1800 with zero speed for
        // the whole big win. Otherwise it finishes its crossing at the faster speed of 24.
        if (mInstance.coyote.transform.localPosition.x < -60f)
        {
            mInstance.coyote.transform.localPosition = new Vector3(-1800f, mInstance.coyote.transform.localPosition.y, mInstance.coyote.transform.localPosition.z);
            mInstance.coyoteSpeed = 0f;
        }

        mInstance.sfxIndex = Sfx.PlaySfx("Mega Win");
        mInstance.mDialogOn = true;
        // This object is passed as the popup's callback target, so the popup's PopUpEnd clears
        // mDialogOn, which is what EndCamera waits for.
        InGameGui.PopUpTableActivate(InGameGui.PopUpState.NeonBigWin, "" + (int)mInstance.mBigWinCoin, mInstance.gameObject, 1);
        mInstance.mCnt = 0;
        mInstance.mState = BigWinState.StartDialog;
    }

    public void PopUpEnd(int aId)
    {
        mDialogOn = false;
    }

    void Update()
    {
        if (mFreeSpinIsPossible && mStartCameraAtEnd)
        {
            mFreeSpinIsPossible = false;
            StartCoroutine(FreeSpinStart());
        }

        // The UFO moves at coyoteSpeed. Crossing from -120 to 120 is 240 units, which takes about
        // 57 s at 4.2, or 10 s at 24 during a big win.
        if (isUfffo)
        {
            ufffoPos = goUfffo.transform.localPosition;
            ufffoPos.x += coyoteSpeed * Time.deltaTime;
            goUfffo.transform.localPosition = ufffoPos;
            if (ufffoPos.x > 120f)
            {
                goUfffo.SetActive(false);
                isUfffo = false;
                if (mUFOSfxHandler >= 0)
                {
                    Sfx.StopSfx(mUFOSfxHandler);
                    mUFOSfxHandler = -1;
                }
            }
        }

        coyotePos = coyote.transform.localPosition;
        coyotePos.x += coyoteSpeed * Time.deltaTime;
        // Past x=0 the coyote also drifts back in z by 1.5 units per second.
        if (coyotePos.x > 0f)
        {
            coyotePos.z -= 1.5f * Time.deltaTime;
        }
        coyote.transform.localPosition = coyotePos;
        // Past x=100 the coyote is reset to a random start and z=99.2. During a big win it is
        // instead parked at -1800 with zero speed, and stays there until EndBig restarts it.
        if (coyote.transform.localPosition.x > 100f)
        {
            coyotePos = coyote.transform.localPosition;
            coyotePos.x = UnityEngine.Random.Range(-600f, -400f);
            coyotePos.z = 99.2f;
            if (mState != BigWinState.NOP)
            {
                coyotePos.x = -1800f;
                mInstance.coyoteSpeed = 0f;
            }

            coyote.transform.localPosition = coyotePos;
        }

        // Cowboys, including hidden ones, cycle between their two clips only while a big win is
        // running.
        if (mState != BigWinState.NOP)
        {
            for (int i = 0; i < 3; ++i)
            {
                mCowboysTime[i] += Time.deltaTime;
                if (mCowboysTime[i] > mCowboysAnimDurations[i])
                {
                    // For example, cowboy 1 starts at index 1, and (1+1)%2 gives 0, so its next
                    // clip is the first one.
                    mCowboysActAnim[i] = (mCowboysActAnim[i] + 1) % 2;
                    cowboys[i].GetComponent<Animation>().CrossFade(mCowboysAnimations[mCowboysActAnim[i]], 0.5f);
                    mCowboysAnimDurations[i] = cowboys[i].GetComponent<Animation>()[mCowboysAnimations[mInstance.mCowboysActAnim[i]]].length;
                    mCowboysTime[i] = 0f;
                }
            }
        }

        switch (mState)
        {
            // StartDialog lasts a single frame and only resets the counter for StartCamera.
            case BigWinState.StartDialog:
                mState = BigWinState.StartCamera;
                mCnt = 0;
                break;

            case BigWinState.StartCamera:
                mCnt += Time.deltaTime;
                // After 0.2 s the whole-screen button is enabled and the camera zooms to
                // mCamEndPos over 1 s.
                if (mCnt > 0.2f)
                {
                    BottomGui.SetWholeScreenButton(true);

                    iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
                        "y", mCamEndPos.y,
                        "z", mCamEndPos.z,
                        "time", 1f,
                        "easetype", iTween.EaseType.easeInOutCubic, 
                        "islocal", true));

                    mCnt = 0f;
                    mState = BigWinState.PlayBig;
                }
                break;

            case BigWinState.PlayBig:
                mCnt += Time.deltaTime;
                // One second into PlayBig, each cowboy spins three full turns (1080°) over 4 s.
                // Their starts are staggered by i/2, giving delays of 0, 0.5 and 1.0 s.
                if (!mIsDanceRot && mCnt > 1f)
                {
                    mIsDanceRot = true;

                    for (int i = 0; i < 3; ++i)
                    {
                        iTween.RotateAdd(cowboys[i], iTween.Hash(
                            "amount",   new Vector3(0f, 1080f, 0f),
                            "time",     4f,
                            "easetype", iTween.EaseType.easeInOutCubic, 
                            "islocal",  true,
                            "delay",    (float)i / 2f));
                    }
                }

                if (mCnt > 7f || (mCnt > 0.5f && mIsAnimationNeedEnd))
                {
                    iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
                        "y",        mCamStartPos.y,
                        "z",        mCamStartPos.z,
                        "time",     .75f,
                        "easetype", iTween.EaseType.easeInOutCubic, 
                        "islocal",  true));

                    mCnt = 0f;
                    mState = BigWinState.EndCamera;
                }
                break;

            case BigWinState.EndCamera:
                mCnt += Time.deltaTime;
                // The camera has 0.2 s to start back, and this state also waits until the popup
                // has closed.
                if (mCnt > 0.2f && !mDialogOn)
                {
                    for (int i = 0; i < 3; ++i)
                    {
                        cowboys[i].transform.localScale = Vector3.zero;
                        cowboys[i].SetActive(false);

                        // A disappear effect is spawned only where a cowboy was visible for the
                        // level: the middle one for level 1, the outer two for level 2, all three
                        // for level 3, and none for any other level.
                        if (DGame.mInstance.GetBigWinLevel() == 1)
                        {
                            if (i == 1)
                            {
                                GameObject disappearEffectGO1 = MyTools.AddChildPrefab(this.gameObject, "neonCowboyDisappearEffect");
                                disappearEffectGO1.transform.localPosition = cowboys[i].transform.localPosition;
                            }
                        }
                        else if (DGame.mInstance.GetBigWinLevel() == 2)
                        {
                            if (i != 1)
                            {
                                GameObject disappearEffectGO1 = MyTools.AddChildPrefab(this.gameObject, "neonCowboyDisappearEffect");
                                disappearEffectGO1.transform.localPosition = cowboys[i].transform.localPosition;
                            }
                        }
                        else if (DGame.mInstance.GetBigWinLevel() == 3)
                        {
                            GameObject disappearEffectGO1 = MyTools.AddChildPrefab(this.gameObject, "neonCowboyDisappearEffect");
                            disappearEffectGO1.transform.localPosition = cowboys[i].transform.localPosition;
                        }
                    }

                    NeonGame.DarabosReelClose();
                    mCnt = 0;
                    mState = BigWinState.EndBig;
                }
                break;

            case BigWinState.EndBig:
                mCnt += Time.deltaTime;
                // After 1.2 s the idle speed is restored. A coyote still parked left of -60 is
                // moved to x=-333, z=99.2 so that it resumes its crossing from there.
                if (mCnt > 1.2f)
                {
                    coyoteSpeed = 4.2f;
                    if (mInstance.coyote.transform.localPosition.x < -60f)
                    {
                        coyote.transform.localPosition = new Vector3(-333f, coyote.transform.localPosition.y, 99.2f);
                    }

                    Sfx.StopSfx(sfxIndex);
                    // The receiver is told the big win is over; DontRequireReceiver means a
                    // receiver without a BigWinEnd method causes no error.
                    mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
                    mCnt = 0;
                    mState = BigWinState.NOP;
                }
                break;
        }
    }
}
