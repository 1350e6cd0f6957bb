/*
 * Handles one clickable bonus egg. Init binds the egg to the object carrying a
 * DragonBonusGameEggs, gives it an id and a camera, and arms it. Update raycasts from that camera
 * on any key or mouse press and, when this egg is hit, sends "MeshPressed" with its id to that
 * object. Play can run once per Init: the sign of the reward picks sound and effect, and the break
 * animation plays and then returns to idle after its length. Update also steps the rotation timer
 * and a fade flag set by Play, RewardHide and FadeOut.
 */
using UnityEngine;

public class DragonBonusEgg : MonoBehaviour {
    public GameObject Anim;
    public GameObject Effect;
    public GameObject EffectGold;
    public GameObject EffectEmpty;

    /// <summary>
    /// RandomRotate tilts the egg to mBaseRot. mTargetRot keeps the yaw and zeroes pitch and roll,
    /// and the rotation phase slerps between the two.
    /// </summary>
    private Vector3 mBaseRot = new Vector3();
    private Vector3 mTargetRot = new Vector3();
    /// <summary>
    /// Zero means idle. Play starts it just above zero so Update enters the rotate phase and then
    /// the hold phase.
    /// </summary>
    private float mRotTime;

    private GameObject mNGUIRoot;
    private GameObject mCameraObj;
    private UILabel mLabel = null;
    private UISprite mSprite = null;
    /// <summary>
    /// 0 is idle, 1 is fading in, 2 is fading out.
    /// </summary>
    private int mFade;
    private float mAlpha;
    /// <summary>
    /// True between Init and the first Play, so each Init allows exactly one Play.
    /// </summary>
    public bool mWaiting = false;
	public int mRewardValue = 0;
    private bool isBreak = false;
    private float cBreak = 0.0f, endBreak = 0.0f;

    private DragonBonusGameEggs mDragonBonusGame = null;
    private GameObject mReceiver = null;	//for raycast event
    private int myId;
    private GameObject mGoReward;

    private void OnMouseUp()
    {

    }

    void Update()
    {        
        // anyKeyDown also fires for mouse buttons. The ray goes from mCameraObj through the mouse
        // position, and only a hit on this egg's own transform is reported.
        if (Input.anyKeyDown)
        {
            RaycastHit hitinfo;
            Ray r = mCameraObj.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(r, out hitinfo))
            {                
                if (hitinfo.transform == transform)
                {
                    if (mReceiver != null)
                    {
                        mReceiver.SendMessage("MeshPressed", myId, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }

        if (mRotTime > 0)
        {
            if (mRotTime < 1)
            {
                // Runs at double speed, so mRotTime reaches 1 in about 0.5 s. It then takes 0.3 s
                // more at normal speed to reach 1.3 before the reward step.
                mRotTime += Time.deltaTime * 2;
                if (mRotTime > 1)
                    mRotTime = 1;

                YOnlyRotate();
            }
            else
            {
                mRotTime += Time.deltaTime;
                if (mRotTime >= 1.3f)
                {
                    mRotTime = 0;
                    ShowReward();
                    // A fade-out requested during the rotation is not overwritten by the fade-in.
                    if (mFade != 2)
                        mFade = 1;
                }
            }
        }

        if (mFade == 1)
        {            
            mAlpha += Time.deltaTime * 3 * 999999f;
            if (mAlpha >= 1.0f)
            {
                mAlpha = 1.0f;
                mFade = 0;
            }
            SetAlpha(mAlpha);
        }
        else if (mFade == 2)
        {            
            // At 3 per second, a full fade-out from 1 takes about 0.33 s.
            mAlpha -= Time.deltaTime * 3;
            if (mAlpha <= 0.0f)
            {
                mAlpha = 0.0f;
                mFade = 0;
            }
            SetAlpha(mAlpha);
        }

        if (isBreak == true)
        {
            cBreak += Time.deltaTime;
            if (cBreak > endBreak)
            {
                // endBreak holds the break clip length, so idle starts once break has played
                // through.
                this.GetComponent<Animation>().Play("idle");               
                isBreak = false;
            }
        }
    }

    void SetAlpha(float aAlpha)
    {
    }

    public void Init(DragonBonusGameEggs aDragonBonusGame, int aId, GameObject aCameraObj)
    {
        // The receiver is the game object of aDragonBonusGame, and MeshPressed messages go there.
        mReceiver = aDragonBonusGame.GetComponent<DragonBonusGameEggs>().gameObject;
        myId = aId;
        mRotTime = 0f;
		mRewardValue = 0;
        mDragonBonusGame = aDragonBonusGame;
        mCameraObj = aCameraObj;
        mAlpha = 0f;
        mWaiting = true;
        mFade = 0;

        isBreak = false;
        cBreak = 0.0f;
        endBreak = 0.0f;        
    }

    void RandomRotate()
    {
        // Random.value lies in [0, 1], so pitch and roll land in [-20, 20] degrees and yaw in
        // [-90, 90].
        mBaseRot.x = (0.5f - (float)UnityEngine.Random.value) * 40;
        mBaseRot.y = (0.5f - (float)UnityEngine.Random.value) * 180;
        mBaseRot.z = (0.5f - (float)UnityEngine.Random.value) * 40;

        mTargetRot.y = mBaseRot.y;
        mTargetRot.x = 0;
        mTargetRot.z = 0;

        transform.localEulerAngles = mBaseRot;
    }

    void YOnlyRotate()
    {
        Vector3 Rot = Vector3.Slerp(mBaseRot, mTargetRot, mRotTime);
        transform.localEulerAngles = Rot;
    }

    string GetRewardString(int aRewardValue)
    {
		// The format groups thousands with the current culture's separator; in an English culture
		// 1234567 becomes 1,234,567.
		string RewardString = aRewardValue.ToString("#,#");
		return RewardString;
    }

    void ShowReward()
    {
    }

    public void Play(GameObject aNGUIRoot, int aRewardValue)
    {
        if (mWaiting == true)
        {
            mWaiting = false;
            mRotTime = 0.000001f;
            // Negative rewards get the gold dragon material, which needs DragonBonusGame.mInstance
            // to be set. Zero hides the Dargon child as an empty egg. Positive plays the normal
            // effect.
            if (aRewardValue < 0)
            {
                Sfx.PlaySfx("EggCrackMini" + UnityEngine.Random.Range(1,4));
                GameObject dragon = MyTools.FindObjectReq(gameObject, "Dargon");
                if (dragon != null)
                {
                    dragon.GetComponent<Renderer>().material = DragonBonusGame.mInstance.mDragonGold;
                }
                if (EffectGold != null)
                    EffectGold.SetActive(true);
            }
            else if (aRewardValue == 0)   // Empty eggs
            {
                Sfx.PlaySfx("DragonRoar2");
                GameObject dragon = MyTools.FindObjectReq(gameObject, "Dargon");
                if (dragon != null)
                    dragon.SetActive(false);

                if (EffectEmpty != null)
                    EffectEmpty.SetActive(true);

            }
            else
            {
                Sfx.PlaySfx("EggCrackMini" + UnityEngine.Random.Range(1,4));
                if (Effect != null)
                    Effect.SetActive(true);
            }
            GetComponent<Animation>().Play("break");            
            isBreak = true;
            cBreak = 0.0f;
            endBreak = GetComponent<Animation>()["break"].length;
            mNGUIRoot = aNGUIRoot;
			mRewardValue = aRewardValue;
        }        
    }

    public void RewardHide()
    {
        if (mGoReward != null)
        {
            mFade = 2;
        }
    }

    public void FadeOut()
    {
        mFade = 2;
    }

    void OnDisable()
    {
        // Removes the reward object whenever the egg is disabled.
        if (mGoReward != null)
            Object.Destroy(mGoReward);
    }
}
