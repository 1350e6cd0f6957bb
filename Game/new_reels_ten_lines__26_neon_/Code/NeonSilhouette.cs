/*
 * Flips this renderer's texture through frame sets chosen at random from up to five arrays. Each
 * chosen set is played through several times at 0.2–0.3 s per frame. Between sets, the renderer
 * rests on texBasic for 2.5–3.5 s.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NeonSilhouette : MonoBehaviour
{
    public Texture2D        texBasic;
    public Texture2D[]      texSil1;
    public Texture2D[]      texSil2;
    public Texture2D[]      texSil3;
    public Texture2D[]      texSil4;
    public Texture2D[]      texSil5;

    private List<Texture2D[]> mTexSils = new List<Texture2D[]>();
    private int[]           mSilCount = new int[5];
    private int             mMaxSil = 0;
    private int             mActSil = 0;
    private int             mPrevSil = 0;
    private int             mActFrame = -1;
    private int             mActPerPlay = 0;
    private float           mTime = 0f;
    private float           mTimeEnd = 0f;

	void Start()
    {
        mTexSils.Add(texSil1);
        mTexSils.Add(texSil2);
        mTexSils.Add(texSil3);
        mTexSils.Add(texSil4);
        mTexSils.Add(texSil5);

        for (int i = 0; i < 5; ++i)
        {
            mSilCount[i] = mTexSils[i].Length;
            if (mSilCount[i] > 0)
            {
                // mMaxSil becomes one more than the index of the last non-empty set. Because the
                // integer Random.Range excludes its maximum, a set is then picked from 0 to
                // mMaxSil-1.
                mMaxSil = i + 1;
            }
        }

        mTime = 0f;
        mTimeEnd = UnityEngine.Random.Range(2.5f, 3.5f);
        mActSil = UnityEngine.Random.Range(0, mMaxSil);
        mActFrame = -1;
        mActPerPlay = 0;
    }

    void Update()
    {
        mTime += Time.deltaTime;

        if (mTime > mTimeEnd)
        {
            ++mActFrame;
            // Tracing one cycle: the first pass leaves mActPerPlay at 0, and each wrap to frame 0
            // adds one. The overrun after the sixth pass finds mActPerPlay=5 and returns to
            // texBasic, so each chosen set plays six times.
            if (mActFrame > mTexSils[mActSil].Length - 1 && mActPerPlay > 4)
            {
                GetComponent<Renderer>().material.mainTexture = texBasic;
                mTime = 0f;
                mTimeEnd = UnityEngine.Random.Range(2.5f, 3.5f);
                mActSil = UnityEngine.Random.Range(0, mMaxSil);
                mActFrame = -1;
                mActPerPlay = 0;
            }
            else
            {
                if (mActFrame > mTexSils[mActSil].Length - 1)
                {
                    mActFrame = 0;
                    ++mActPerPlay;
                }

                GetComponent<Renderer>().material.mainTexture = mTexSils[mActSil][mActFrame];
			    mTime = 0f;
                mTimeEnd = UnityEngine.Random.Range(0.2f, 0.3f);
            }
        }
    }
}
