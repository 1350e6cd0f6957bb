/*
 * Keeps a list of registered objects, each with a countdown, and sends them "OnVBOHide" when the
 * countdown runs out and "OnVBOShow" when a hidden one is shown again. VBOMan is a single instance
 * made by Create under a given root. The static wrappers do nothing until Create has run. Update
 * ticks every entry once per mStep seconds. After a spin, winning payline symbols extend or
 * restore the timers of matching entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VBO
{
    public GameObject mGameObject;
    public int mSymbol;
    private float mTime;
    private bool mIsShown;
    private float mTimeScale;
    /// <summary>
    /// Each entry starts shown with 300–355 ticks × the scale. At scale 1 and a 1 s step, that is
    /// about five to six minutes before it hides.
    /// </summary>
    public VBO(float aTimeScale)
    {
        mTimeScale = aTimeScale;
        mTime = mTimeScale * (300f + UnityEngine.Random.Range(0f, 55f));       // At the begining it's lighting...
        mIsShown = true;
    }
    /// <summary>
    /// Only shown entries count down. A hidden entry stays hidden until Show is called.
    /// </summary>
    public void Tick()
    {
        if (false == mIsShown)
            return;
        mTime -= VBOMan.mStep;
        if (0f >= mTime)
        {
            mIsShown = !mIsShown;
            if (null != mGameObject)
            {
                mGameObject.SendMessage("OnVBOHide", mSymbol, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// A shown entry gains 90–150 × scale. A hidden entry is shown again with a fresh 120–200 ×
    /// scale and gets "OnVBOShow". Example: at scale 0.5, a hidden entry restarts with 60–100
    /// ticks.
    /// </summary>
    public void Show()
    {
        if (mIsShown)
        {
            mTime += mTimeScale * (90f + UnityEngine.Random.Range(0f, 60f));
        }
        else
        {
            mIsShown = true;
            mTime = mTimeScale * (120f + UnityEngine.Random.Range(0f, 80f));
            if (null != mGameObject)
            {
                mGameObject.SendMessage("OnVBOShow", mSymbol, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

public class VBOMan : MonoBehaviour
{
    /// <summary>
    /// Seconds between ticks, and also the amount each tick removes from an entry's timer.
    /// </summary>
    public static readonly float mStep = 1f;
    public static VBOMan mInstance = null;
    private List<VBO> mVBO = null;
    private float mTime = 0f;
    public static void Create(GameObject aRoot)
    {
        if (null == mInstance)
        {
            GameObject iVar = MyTools.AddChild(aRoot, "VBOMan");
            mInstance = iVar.AddComponent<VBOMan>();
            mInstance.Setup();
        }
    }
    public static void OnSpin(List<Wining> aWining)
    {
        if (null != mInstance)
        {
            mInstance.DoSpin(aWining);
        }
    }
    public static void Register(GameObject aGameObject, int aSymbol, float aTimescale = 1f)
    {
        if (null == mInstance)
            return;
        mInstance.DoRegister(aGameObject, aSymbol, aTimescale);
    }
    public static void Remove(GameObject aGameObject, int aSymbol)
    {
        if (null == mInstance)
            return;
        mInstance.DoRemove(aGameObject, aSymbol);
    }
    public static void ShowAllRegistered()
    {
        if (null != mInstance)
        {
            for (int i = 0; i < mInstance.mVBO.Count; i++)
            {
                mInstance.mVBO[i].Show();
            }
        }
    }
    void OnDestroy()
    {
        VBOMan.mInstance = null;
        mVBO = null;
    }
    /// <summary>
    /// The test is strictly greater than, and at most one tick runs per frame. The leftover time is
    /// kept for the next frame.
    /// </summary>
    void Update()
    {
        mTime += Time.deltaTime;
        if (VBOMan.mStep < mTime)
        {
            mTime -= VBOMan.mStep;
            if (0 < mVBO.Count)
            {
                DoTick();
            }
        }
    }
    void Setup()
    {
        mVBO = new List<VBO>();
        mTime = 0f;
    }
    void DoSpin(List<Wining> aWining)
    {
        if (0 < mVBO.Count)
        {
            foreach (Wining bWin in aWining)
            {
                // Wins with a negative payline are skipped. An entry matching several line wins is
                // extended once for each.
                if (0 <= bWin.mPayline)
                {
                    for (int i = 0; i < mVBO.Count; i++)
                    {
                        if (mVBO[i].mSymbol == bWin.mSymbol)
                        {
                            mVBO[i].Show();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Duplicates are allowed. Registering the same object and symbol twice gives two independent
    /// timers.
    /// </summary>
    void DoRegister(GameObject aGameObject, int aSymbol, float aTimeScale)
    {
        VBO bVBO = new VBO(aTimeScale);
        bVBO.mGameObject = aGameObject;
        bVBO.mSymbol = aSymbol;
        mVBO.Add(bVBO);
    }
    /// <summary>
    /// A symbol of -1 removes every entry of the object. Walking backwards keeps the remaining
    /// indexes valid while RemoveAt shifts the list.
    /// </summary>
    void DoRemove(GameObject aGameObject, int aSymbol)
    {
        for (int i = mVBO.Count - 1; 0 <= i; i--)
        {
            if (mVBO[i].mGameObject == aGameObject)
            {
                if (mVBO[i].mSymbol == aSymbol || (-1) == aSymbol)
                {
                    mVBO.RemoveAt(i);
                }
            }
        }
    }
    void DoTick()
    {
        for (int i = 0; i < mVBO.Count; i++)
        {
            mVBO[i].Tick();
        }
    }
}
