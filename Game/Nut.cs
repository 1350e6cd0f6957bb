/*
 * Animates one breakable nut in a nut-cracking bonus. Init tilts the nut randomly and arms it.
 * Play breaks it once and takes its reward from the NutCracker, and Update then straightens the
 * nut, shows a reward label and fades that label in; FadeOut later dims it. mRotTime serves both
 * as the timer and as the on/off flag, and mFade selects the label fade direction.
 */
using UnityEngine;
using System;

/// <summary>
/// Pairs a reward value with a spare integer that the constructor leaves at 0.
/// </summary>
public class RewardDesc
{
    public int mValue;
    public int mUserInt;
    public RewardDesc(int aValue)
    {
        mValue = aValue;
    }
}

public class Nut : MonoBehaviour 
{
    public GameObject Anim;
    public GameObject Effect;

    int mNdx;

    Vector3 mBaseRot;
    Vector3 mTargetRot;
    float mRotTime;

    GameObject mNGUIRoot;
    GameObject mCameraObj;

    UILabel mLabel;
    UISprite mSprite;

    int mFade;
    float mAlpha;
    public bool mWaiting;
    public int mRewardValue;
    NutCracker mNutCracker;

    void Update() 
    {
        // Zero means idle. From 0 to 1 the timer runs at double speed, so straightening takes 0.5
        // s; from 1 to 1.2 it pauses 0.2 s, then shows the reward and starts the fade-in.
        if (mRotTime > 0f)
        {
            if (mRotTime < 1f)
            {
                mRotTime += Time.deltaTime * 2f;
                if (mRotTime > 1f)
                {
                    mRotTime = 1f;
                }
                YOnlyRotate();
            }
            else
            {
                mRotTime += Time.deltaTime;
                if (mRotTime >= 1.2f)
                {
                    mRotTime = 0f;
                    ShowReward();
                    mFade = 1;
                }
            }
        }
        if (mFade == 1)
        {
            // The large multiplier makes the fade-in reach full alpha within one frame.
            mAlpha += Time.deltaTime * 3f * 999999f;
            if (mAlpha >= 1f)
            {
                mAlpha = 1f;
                mFade = 0;
            }
            SetAlpha(mAlpha);
        }
        else
        if (mFade == 2)
        {
            // Fades down to 0.4 and holds there: from 1 this takes 0.2 s at three units per
            // second.
            mAlpha -= Time.deltaTime * 3f;
            if (mAlpha <= 0.4f)
            {
                mAlpha = 0.4f;
                mFade = 0;
            }
            SetAlpha(mAlpha);
        }
    }

    /// <summary>
    /// Needs the sprite and label that ShowReward creates, so FadeOut is only meaningful after the
    /// reward has appeared.
    /// </summary>
    void SetAlpha(float aAlpha)
    {
        Color c = mSprite.color;
        c.a = aAlpha;
        mSprite.color = c;
        c = mLabel.color;
        c.a = aAlpha;
        mLabel.color = c;
    }

    public void Init(NutCracker aNutCracker, int aNdx, GameObject aCameraObj)
    {
        mNdx = aNdx;
        RandomRotate();
        mRotTime = 0f;
        mRewardValue = 0;
        mNutCracker = aNutCracker;
        mCameraObj = aCameraObj;
        mAlpha = 0f;
        mWaiting = true;
        mFade = 0;
    }

    void RandomRotate()
    {
        // Tilts up to 20 degrees either way on x and z and up to 90 degrees on y. The target keeps
        // that y and zeroes x and z, so the nut straightens without turning.
        mBaseRot.x = (0.5f - UnityEngine.Random.value) * 40f;
        mBaseRot.y = (0.5f - UnityEngine.Random.value) * 180f;
        mBaseRot.z = (0.5f - UnityEngine.Random.value) * 40f;
        mTargetRot.y = mBaseRot.y;
        mTargetRot.x = 0f;
        mTargetRot.z = 0f;
        transform.localEulerAngles = mBaseRot;
    }

    void YOnlyRotate()
    {
        Vector3 r = Vector3.Slerp(mBaseRot, mTargetRot, mRotTime);
        transform.localEulerAngles = r;
    }

    public static string GetRewardString(int aRewardValue)
    {
        // The "#,#" format adds group separators, for example 12500 becomes 12,500 in cultures
        // using commas; a value of 0 gives an empty string.
        string s = aRewardValue.ToString("#,#");

        return s;
    }

    void ShowReward()
    {
        GameObject o = MyTools.AddChildPrefab(mNGUIRoot, "Prefabs/CrystalLabel");
        Camera c = mCameraObj.GetComponent<Camera>();
        // The world position is converted to NGUI space, x is rescaled by screen width over the UI
        // width, and the label is raised 60 units above the nut.
        Vector3 v = MyTools.WorldToNGUI(c, gameObject.transform.position, mNGUIRoot);
        float mult = MyTools.GetUIScreenX(mNGUIRoot);
		float mul = Screen.width/mult;
        v.x *= mul;
        v.y += 60f;
        o.transform.localPosition = v;
        GameObject t = MyTools.FindObjectReq(o, "Label");
        mLabel = t.GetComponent<UILabel>();
        mLabel.text = GetRewardString(mRewardValue);
        mLabel.color = Color.white;

        GameObject v1 = MyTools.FindObjectReq(o, "Background");
        mSprite = v1.GetComponent<UISprite>();
        mSprite.spriteName = BottomMiniGameGui.GetAwardColor(mNutCracker.mAward, mRewardValue);
        mNutCracker.mBottomMiniGameGui.SetLabel(-99, mRewardValue, string.Empty, Color.white, 0, 1, 0f, mNutCracker.mAward);

        // The background starts transparent so the fade-in set by Update reveals it.
        Color q = mSprite.color;
        q.a = 0f;
        mSprite.color = q;
    }

    public void Play(GameObject aNGUIRoot)
    {
        // mWaiting makes each nut break only once; the tiny nonzero time starts the rotation timer
        // in Update.
        if (mWaiting)
        {
            mWaiting = false;
            mRotTime = 0.000001f;
            Anim.GetComponent<Animation>().Play("break");
            ParticleSystem ps = Effect.GetComponent<ParticleSystem>();
            ps.Play();
            mNGUIRoot = aNGUIRoot;
            mRewardValue = mNutCracker.GetAward();

            Sfx.PlaySfx("NutCrack" + UnityEngine.Random.Range(1, 5));
            Sfx.PlaySfx("NutScore");
        }
    }

    public void FadeOut()
    {
        mFade = 2;
    }

}
