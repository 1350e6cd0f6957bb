/*
 * Moves a character object owned by PastryKingGame between three places: "in" at its base
 * position, "out" at x=-130, and short peek or big-win appearances. While that object's own
 * Animator plays "hello", its "Emote-Giggle" child's Animator is off, and the reverse holds the
 * rest of the time. Three flags prevent the moves from overlapping: mIsSzakacsIn, mBigWinSzakacs,
 * and mSzakacsPeek (negative when no peek is running). The popup is opened by SzakacsGoOut when
 * isBigWin is set outside free spins; BigWinStart only arms the state machine. Update then waits
 * for PopUpEnd and 0.5 s before sending "BigWinEnd" to the receiver.
 */
using UnityEngine;

public class PastryBigWin : MonoBehaviour
{
    public static PastryBigWin mInstance = null;

    private enum BigWinState
    {
        NOP,
        StartDialog,
        StartCameraBack,
        PlayBig,
        EndBig
    };

    public GameObject[]     mGoBigWinCakes;
    private GameObject[]    mGoBigWinCakesEffekt;

    private Vector3         mCameraStartPos;
    private Vector3         mCameraStartRot;
    public  Vector3         mCameraEndPos = new Vector3(22.1f, 6.4f, -15.1f);
    public  Vector3         mCameraEndRot = new Vector3(14f, -31f, 0);

    private Vector3         mSzakacsBasePos;
    private Quaternion      mSzakacsBaseRot;
    /// <summary>
    /// Applied as local Euler angles whenever the character appears for a peek or a big win.
    /// </summary>
    private Vector3         mSzakacsPeekRot = new Vector3(0f, 180f, 28f);

    /// <summary>
    /// Each start/end pair holds a 4:3 and a 16:9 value, and SetCameraSize chooses the one to use
    /// for the current screen.
    /// </summary>
    private Vector3         mSzakacsBigWinStart4_3 = new Vector3(-111.5f, 15.3f, 52.25253f);
    private Vector3         mSzakacsBigWinStart16_9 = new Vector3(-114.9f, 15.3f, 52.25253f);
    private Vector3         mSzakacsBigWinEnd4_3 = new Vector3(-101.2f, 15.3f, 52.25253f);
    private Vector3         mSzakacsBigWinEnd16_9 = new Vector3(-103.3f, 15.3f, 52.25253f);

    private Vector3         mSzakacsZoomInStart4_3 = new Vector3(-111.5f, 16.5f, 54.4f);
    private Vector3         mSzakacsZoomInStart16_9 = new Vector3(-114.9f, 17f, 55.7f);
    private Vector3         mSzakacsZoomInEnd4_3 = new Vector3(-95.4f, 16.5f, 54.4f);
    private Vector3         mSzakacsZoomInEnd16_9 = new Vector3(-96f, 17f, 55.7f);

    private GameObject      mSzakacsAnimatorController;
    private bool            mIsSzakacsIn;
    private bool            mBigWinSzakacs;
    /// <summary>
    /// -1 means no peek is running. Otherwise it counts seconds from 0.1, and Update sends the
    /// character back once the count passes 1.5, about 1.4 s after the peek began.
    /// </summary>
    private float           mSzakacsPeek;

    private BigWinState     mState = BigWinState.NOP;
    private GameObject      mReceiver;
    private float           mBigWinCoin;
    private bool            mDialogOn = false;
    private float           mCnt = 0f;

    void OnDestroy() { mInstance = null; }

	/// <summary>
	/// Depends on PastryKingGame.mInstance already being set. It looks up each cake's "EffectRoot"
	/// child, hides the cakes, records the character's base pose, and starts with the giggle
	/// Animator active.
	/// </summary>
	void Start()
    {
        mInstance = this;

        mGoBigWinCakesEffekt = new GameObject[3];
        for (int i = 0; i < mGoBigWinCakes.Length; ++i) 
        {
            mGoBigWinCakesEffekt[i] = MyTools.FindObjectReq(mGoBigWinCakes[i], "EffectRoot");
            mGoBigWinCakes[i].SetActive(false);
        }

        mSzakacsBasePos = PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition;
        mSzakacsBaseRot = PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localRotation;
        mSzakacsAnimatorController      = MyTools.FindObjectReq(PastryKingGame.mInstance.mGoSzakacsBacsika, "Emote-Giggle");
        PastryKingGame.mInstance.mGoSzakacsBacsika.GetComponent<Animator>().enabled = false;
        mSzakacsAnimatorController.GetComponent<Animator>().enabled = true;
        mIsSzakacsIn    = true;

        mBigWinSzakacs  = false;
        mSzakacsPeek    = -1;
	}

    /// <summary>
    /// Runs only when the character is out, no big win holds it, and no peek is running. It swaps
    /// to the character's own Animator for "hello" and slides in from the start x to the end x over
    /// 0.5 s.
    /// </summary>
    public void SzakacsZoomInPeek()
    {
        if (!mIsSzakacsIn && !mBigWinSzakacs && mSzakacsPeek < 0)
        {
            PastryKingGame.mInstance.mGoSzakacsBacsika.GetComponent<Animator>().enabled = true;
            mSzakacsAnimatorController.GetComponent<Animator>().enabled = false;
            PastryKingGame.mInstance.mGoSzakacsBacsika.GetComponent<Animator>().Play("hello");
            PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localEulerAngles = mSzakacsPeekRot;
            PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition = SetCameraSize.CalculateVector3(mSzakacsZoomInStart4_3, mSzakacsZoomInStart16_9);
            iTween.MoveTo(PastryKingGame.mInstance.mGoSzakacsBacsika, iTween.Hash(
                "x",        SetCameraSize.CalculateScreenNumber(mSzakacsZoomInEnd4_3.x, mSzakacsZoomInEnd16_9.x),
                "time",     0.5f,
                "easetype", iTween.EaseType.easeInOutCubic, 
                "islocal",  true));
            mSzakacsPeek = 0.1f;
        }
    }

    /// <summary>
    /// Ignored while already in or during a peek. isNow snaps the character to its base; otherwise
    /// it jumps to x=-130 and slides back to base x over 0.3 s. Either way the giggle Animator is
    /// reactivated.
    /// </summary>
    public void SzakacsGoIn(bool isNow = false)
    {
        if (!mIsSzakacsIn && mSzakacsPeek < 0)
        {
            PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localRotation = mSzakacsBaseRot;

            if (isNow)
            {
                PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition = mSzakacsBasePos;
            }
            else
            {
                PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition = new Vector3(-130, mSzakacsBasePos.y, mSzakacsBasePos.z);
                iTween.MoveTo(PastryKingGame.mInstance.mGoSzakacsBacsika, iTween.Hash(
                    "x",        mSzakacsBasePos.x,
                    "time",     0.3f,
                    "easetype", iTween.EaseType.easeInOutCubic, 
                    "islocal",  true));
            }

            PastryKingGame.mInstance.mGoSzakacsBacsika.GetComponent<Animator>().enabled = false;
            mSzakacsAnimatorController.GetComponent<Animator>().enabled = true;

            mIsSzakacsIn = true;
        }
    }

    public void SzakacsGoOut(float delay = 0f, bool isBigWin = false, bool isNow = false)
    {
        // The popup opens here regardless of where the character is, but only when mFreeSpinCount
        // is negative. Setting mDialogOn makes EndBig wait for PopUpEnd.
        if (isBigWin && DGame.mInstance.mFreeSpinCount < 0)
        {
            mBigWinCoin = DGame.mInstance.mAllWin;
            mDialogOn = true;
            InGameGui.PopUpTableActivate(InGameGui.PopUpState.PastryBigWin, "" + (int)mBigWinCoin, this.gameObject, 1);
        }

        // Going out is refused while a big-win appearance or a peek holds the character. Without
        // isNow, the character is first put back at base so the 0.3 s tween to x=-130 always
        // starts from there, after the given delay.
        if (mIsSzakacsIn && !mBigWinSzakacs && mSzakacsPeek < 0)
        {
            PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localRotation = mSzakacsBaseRot;
            
            if (isNow)
            {
                PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition = new Vector3(-130, mSzakacsBasePos.y, mSzakacsBasePos.z);
            }
            else
            {
                PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition = mSzakacsBasePos;
                iTween.MoveTo(PastryKingGame.mInstance.mGoSzakacsBacsika, iTween.Hash(
                    "x",        -130,
                    "time",     0.3f,
                    "easetype", iTween.EaseType.easeInOutCubic, 
                    "islocal",  true,
                    "delay",    delay));
            }

            mIsSzakacsIn = false;
        }
    }

    public void BigWinStart(GameObject aReceiver, float aBigWinCoin)
    {
        mReceiver = aReceiver;
        mBigWinCoin = aBigWinCoin;

        Sfx.PlaySfx("Bigwin");
        mState = BigWinState.PlayBig; 
        // If the character is out, it is brought into view with "hello" over 0.5 s, and
        // mBigWinSzakacs blocks peeks and going out until EndBig. mCnt only matters until the next
        // Update, because PlayBig resets it.
        mCnt = 1.5f;

        mBigWinSzakacs = false;
        if (!mIsSzakacsIn)
        {
            mBigWinSzakacs = true;
            PastryKingGame.mInstance.mGoSzakacsBacsika.GetComponent<Animator>().enabled = true;
            mSzakacsAnimatorController.GetComponent<Animator>().enabled = false;
            PastryKingGame.mInstance.mGoSzakacsBacsika.GetComponent<Animator>().Play("hello");
            PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localEulerAngles = mSzakacsPeekRot;
            PastryKingGame.mInstance.mGoSzakacsBacsika.transform.localPosition = SetCameraSize.CalculateVector3(mSzakacsBigWinStart4_3, mSzakacsBigWinStart16_9);
            iTween.MoveTo(PastryKingGame.mInstance.mGoSzakacsBacsika, iTween.Hash(
                "x",        SetCameraSize.CalculateScreenNumber(mSzakacsBigWinEnd4_3.x, mSzakacsBigWinEnd16_9.x),
                "time",     0.5f,
                "easetype", iTween.EaseType.easeInOutCubic, 
                "islocal",  true));

            mCnt = 0f;
        }
    }

    public void PopUpEnd(int aId)
    {
        mDialogOn = false;
    }

	void Update()
    {
        // The peek timer advances every frame; when it passes 1.5, the character slides back to
        // the zoom-in start x and the peek ends.
        if (mSzakacsPeek >= 0)
        {
            mSzakacsPeek += Time.deltaTime;
            if (mSzakacsPeek > 1.5f)
            {
                iTween.MoveTo(PastryKingGame.mInstance.mGoSzakacsBacsika, iTween.Hash(
                    "x",        SetCameraSize.CalculateScreenNumber(mSzakacsZoomInStart4_3.x, mSzakacsZoomInStart16_9.x),
                    "time",     0.5f,
                    "easetype", iTween.EaseType.easeInOutCubic, 
                    "islocal",  true));
                mSzakacsPeek = -1;
            }
        }

        switch (mState)
        {
            // PlayBig lasts one frame and hands over to EndBig with the counter at zero.
            case BigWinState.PlayBig:
                mCnt += Time.deltaTime;

                mCnt = 0f;
                mState = BigWinState.EndBig;

                break;

            case BigWinState.EndBig:
                mCnt += Time.deltaTime;

                // Finishes once the popup is closed (or was never opened) and 0.5 s have passed. A
                // character that is out slides back to the big-win start x before the receiver is
                // notified.
                if (!mDialogOn && mCnt > 0.5f)
                {
                    if (!mIsSzakacsIn)
                    {
                        iTween.MoveTo(PastryKingGame.mInstance.mGoSzakacsBacsika, iTween.Hash(
                            "x",        SetCameraSize.CalculateScreenNumber(mSzakacsBigWinStart4_3.x, mSzakacsBigWinStart16_9.x),
                            "time",     0.5f,
                            "easetype", iTween.EaseType.easeInOutCubic, 
                            "islocal",  true));
                    }

                    mBigWinSzakacs = false;
                    mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
                    mCnt = 0;
                    mState = BigWinState.NOP;
                }
                break;
        }
	}
}
