/*
 * Spawns groups of items that ride along the Spline on the same GameObject. An Update timer starts
 * DoAdd, which picks a count and type and creates a KonveyorObject. Each frame Update steps every
 * group and removes those past mEndTime. PleaseGenerateItASAP queues symbol indices, which are
 * spawned in order ahead of the default type, and spawning speeds up while the queue is not empty.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Konveyor : MonoBehaviour
{

    [HideInInspector]
    public Spline mSpline;
    [HideInInspector]
    public GameObject mRoot;

    List<KonveyorObject> mKonveyorObjects;
    List<int> mWhishList;

    public float mSpeed = 0.2f;
    public float mEndTime = 0.95f;
    public float mGenerationTime = 4f;
    float mTime;



    void Start()
    {
        mSpline = gameObject.GetComponent<Spline>();
        mRoot = MyTools.FindObjectReq(gameObject, "Root");
        mKonveyorObjects = new List<KonveyorObject>();
        mWhishList = new List<int>();
        // Starting the timer full makes the first spawn start on the first Update.
        mTime = mGenerationTime;
    }

    void Update()
    {
        float gTime = mGenerationTime;
        if (mWhishList.Count > 0)
        {
            // With a pending request the interval shrinks 7.5 times, so 4 s becomes about 0.53 s.
            gTime /= 7.5f;
        }

        mTime += Time.deltaTime;
        if (mTime >= gTime)
        {
            // The timer resets here. After its 0.8 s delay DoAdd may overwrite it with a random
            // head start.
            mTime = 0;
            Sfx.PlaySfx("ConveyorWork");
            StartCoroutine(DoAdd());
        }


        // The spline parameter advances by deltaTime * mSpeed / 5. At 0.2 that is 0.04 per second,
        // so a group travels from 0.001 to 0.95 in about 24 s.
        float dt = Time.deltaTime * mSpeed / 5;
        // Walking backwards keeps RemoveAt from skipping the next element.
        for (int i = (mKonveyorObjects.Count - 1); i >= 0; i--)
        {
            mKonveyorObjects[i].Step(dt);
            if (mKonveyorObjects[i].mTime >= mEndTime)
            {
                mKonveyorObjects[i].Remove();
                mKonveyorObjects.RemoveAt(i);
            }
        }
    }

    IEnumerator DoAdd()
    {
        yield return new WaitForSeconds(0.8f); // vreme da spinner preleti

        float rnd = UnityEngine.Random.value;
        int cnt;
        // Group sizes come out as three 75% of the time, two 15% and one 10%.
        if (rnd < 0.75f)
        {
            cnt = 3;
        }
        else if (rnd < 0.9f)
        {
            cnt = 2;
        }
        else
        {
            cnt = 1;
        }

        int ndx;
        if (mWhishList.Count > 0)
        {
            ndx = mWhishList[0];
            mWhishList.RemoveAt(0);
        }
        else
        {
            ndx = -1;
            // With nothing requested, a random head start of up to 70% of mGenerationTime shortens
            // the next idle wait.
            mTime = UnityEngine.Random.Range(0f, mGenerationTime * 0.7f);
        }
        Add(GetKOType(ndx), cnt, 0.001f);
    }

    void Add(KOType aKOType, int aCount, float aTime)
    {
        KonveyorObject kko = new KonveyorObject(this, aKOType, aCount, aTime);
        mKonveyorObjects.Add(kko);
    }



    /// <summary>
    /// The queue is capped at 12. Past 7 entries, a repeat of the last index is dropped. If the
    /// queue held 0 or 1 entries, the index is added twice.
    /// </summary>
    public void PleaseGenerateItASAP(int aSymbolNdx)
    {
        if (mWhishList.Count < 12)
        {

            if (mWhishList.Count > 7)
            {
                if (mWhishList[mWhishList.Count - 1] != aSymbolNdx)
                {
                    mWhishList.Add(aSymbolNdx);
                }
            }
            else
            {
                mWhishList.Add(aSymbolNdx);
                if (mWhishList.Count < 3)
                {
                    mWhishList.Add(aSymbolNdx);
                }
            }
        }
    }

    /// <summary>
    /// Index 8, -1 and any unlisted index all fall to ChocoBunnyDefault.
    /// </summary>
    KOType GetKOType(int aSymbolNdx)
    {
        switch (aSymbolNdx)
        {
            case 0: return KOType.EggGreen;
            case 1: return KOType.EggYellow;
            case 2: return KOType.EggPurple;
            case 3: return KOType.EggBlue;
            case 4: return KOType.ChocolateBunny;
            case 5: return KOType.ChocolateEgg;
            case 6: return KOType.Jelly;
            case 7: return KOType.MarschmallowPeeps;
            case 9: return KOType.BasketChiken;
            default: return KOType.ChocoBunnyDefault;
        }
    }

}
