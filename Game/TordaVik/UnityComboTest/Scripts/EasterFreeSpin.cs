/*
 * Adds chicken effects during free spins. After a first 0.5 s delay, every 0.1 to 0.35 s Update
 * plays one of six Csip sounds and rolls a number from 0 to 29. Rolls of 1 to 4 spawn a chicken at
 * the left, right, bottom or top screen edge if that edge's 1.5 s cooldown has run out. Any other
 * roll places a chicken at a random point in mChickePoints. FreeSpinStart resets the timers and
 * cooldowns, and FreeSpinEnd halts all spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class EasterFreeSpin : MonoBehaviour
{
    public static EasterFreeSpin mInstance;
	public GameObject[] mChickePoints;

    void OnDestroy()
    {
        mInstance = null;
    }
	private List<int> mIndexChickenPoints;

	void Start() 
	{
		mInstance = this;
		mIsFreeSpin = false;
		mTimeSide = new float[4];
	}
	public void FreeSpinStart()
	{
		mIsFreeSpin = true;
		mCnt = 0.0f;
		mTimeEnd = 0.5f;

		mTimeSide = new float[4];
		for (int i = 0; i < mTimeSide.Length; i++) {
			mTimeSide[i] = -1.0f;
		}
	}
	public void FreeSpinEnd()
	{
		mIsFreeSpin = false;
	}
	private bool mIsFreeSpin;
	private Vector3 mVecPosJobbra = Vector3.zero;
	private Vector3 mVecPosBalra = Vector3.zero;
	private float mCnt;
	private float mTimeEnd;
    
	private Vector3 mVecPosScreenSideChick;
	private float[] mTimeSide;
	void Update()
	{
		if(mIsFreeSpin) 
		{
			// A positive value counts down. Anything else is pinned to -1, so an edge is free
			// whenever its entry is below zero.
			for (int i=0; i<mTimeSide.Length; i++) {
				if(mTimeSide[i] > 0.0f) mTimeSide[i] -= Time.deltaTime;
				else mTimeSide[i] = -1.0f;
			}

			mCnt += Time.deltaTime;
			// Each interval draws the next gap at random, so the sound and spawn rate is uneven.
			if(mCnt > mTimeEnd) 
			{
				mCnt = 0.0f;
				mTimeEnd = Random.Range(0.1f, 0.35f);

                Sfx.PlaySfx("Csip" + Random.Range(1, 7));
				// The margin is 4 percent of the screen width and keeps top and bottom chickens
				// off the corners. At a width of 1000 it is 40, so x falls between 40 and 959.
				int tnBorder = (int)(Screen.width*0.04f);
				int tnRandDo = Random.Range(0,30);
				// If the roll picks an edge that is still cooling down, the else branch places a
				// point chicken instead.
				if(tnRandDo == 1 && mTimeSide[0] < 0.0f)
				{
					mTimeSide[0] = 1.5f;
					GameObject tGoAppear = new GameObject();
					tGoAppear.transform.localEulerAngles = new Vector3(0.0f,-172.0f, Random.Range(45.9f,60.1f));
					mVecPosScreenSideChick = new Vector3(-(Screen.width*0.013f), Screen.height/2 + Random.Range(-Screen.height/4,Screen.height/4),0);
					// The screen point is projected 25 units beyond the near clip plane, so the
					// chicken sits just off the screen edge in world space.
					mVecPosScreenSideChick.z = DGame.GetMyMainCamera().nearClipPlane;
					mVecPosScreenSideChick.z += 25.0f;
					mVecPosScreenSideChick = DGame.GetMyMainCamera().ScreenToWorldPoint(mVecPosScreenSideChick);
					tGoAppear.transform.localPosition = mVecPosScreenSideChick;

					GameObject tChickePrf = MyTools.AddChildPrefab(tGoAppear, "appearingChicken/appearingChicken_Prefab");
					tChickePrf.transform.localEulerAngles = new Vector3(-90.0f, 0.0f, 0.0f); 
					tChickePrf.GetComponent<Animation>().Play("appear"+Random.Range(1,4));
					// The chicken and its temporary parent are both destroyed after 3 s.
					Destroy(tChickePrf, 3.0f);
					Destroy(tGoAppear, 3.0f);
				} else if(tnRandDo == 2 && mTimeSide[1] < 0.0f)
				{
					mTimeSide[1] = 1.5f;
					GameObject tGoAppear = new GameObject();
					tGoAppear.transform.localEulerAngles = new Vector3(0.0f,-172.0f, -Random.Range(45.9f,60.1f));
					mVecPosScreenSideChick = new Vector3(Screen.width+(Screen.width*0.02f), Screen.height/2 + Random.Range(-Screen.height/4,Screen.height/4),0);
					mVecPosScreenSideChick.z = DGame.GetMyMainCamera().nearClipPlane;
					mVecPosScreenSideChick.z += 25.0f;
					mVecPosScreenSideChick = DGame.GetMyMainCamera().ScreenToWorldPoint(mVecPosScreenSideChick);
					tGoAppear.transform.localPosition = mVecPosScreenSideChick;

					GameObject tChickePrf = MyTools.AddChildPrefab(tGoAppear, "appearingChicken/appearingChicken_Prefab");
					tChickePrf.transform.localEulerAngles = new Vector3(-90.0f, 0.0f, 0.0f); 
					tChickePrf.GetComponent<Animation>().Play("appear"+Random.Range(1,4));
					Destroy(tChickePrf, 3.0f);
					Destroy(tGoAppear, 3.0f);
				} else if(tnRandDo == 3 && mTimeSide[2] < 0.0f)
				{
					mTimeSide[2] = 1.5f;
					GameObject tGoAppear = new GameObject();
					int tnXPos = Random.Range(tnBorder, Screen.width - tnBorder);
					mVecPosScreenSideChick = new Vector3(tnXPos, Screen.height*0.06f  ,0);
					mVecPosScreenSideChick.z = DGame.GetMyMainCamera().nearClipPlane;
					mVecPosScreenSideChick.z += 25.0f;
					mVecPosScreenSideChick = DGame.GetMyMainCamera().ScreenToWorldPoint(mVecPosScreenSideChick);
					tGoAppear.transform.localPosition = mVecPosScreenSideChick;
					// Chickens on the left half turn one way and those on the right turn the other
					// way.
					tGoAppear.transform.localEulerAngles = new Vector3(0.0f,tnXPos < Screen.width/2 ? 145 : -145, -Random.Range(-5.1f,4.1f));

					GameObject tChickePrf = MyTools.AddChildPrefab(tGoAppear, "appearingChicken/appearingChicken_Prefab");
					tChickePrf.transform.localEulerAngles = new Vector3(-90.0f, 0.0f, 0.0f); 
					tChickePrf.GetComponent<Animation>().Play("appear"+Random.Range(1,4));
					Destroy(tChickePrf, 3.0f);
					Destroy(tGoAppear, 3.0f);
				} else if(tnRandDo == 4 && mTimeSide[3] < 0.0f)
				{
					mTimeSide[3] = 1.5f;
					GameObject tGoAppear = new GameObject();
					int tnXPos = Random.Range(tnBorder, Screen.width - tnBorder);
					mVecPosScreenSideChick = new Vector3(tnXPos, Screen.height - (Screen.height*0.035f) ,0);
					mVecPosScreenSideChick.z = DGame.GetMyMainCamera().nearClipPlane;
					mVecPosScreenSideChick.z += 25.0f;
					mVecPosScreenSideChick = DGame.GetMyMainCamera().ScreenToWorldPoint(mVecPosScreenSideChick);
					tGoAppear.transform.localPosition = mVecPosScreenSideChick;
					tGoAppear.transform.localEulerAngles = new Vector3(0.0f, tnXPos < Screen.width/2 ? 150 : -150, -180.0f);

					GameObject tChickePrf = MyTools.AddChildPrefab(tGoAppear, "appearingChicken/appearingChicken_Prefab");
					tChickePrf.transform.localEulerAngles = new Vector3(-90.0f, 0.0f, 0.0f); 
					tChickePrf.GetComponent<Animation>().Play("appear"+Random.Range(1,4));
					Destroy(tChickePrf, 3.0f);
					Destroy(tGoAppear, 3.0f);
				} else
				{
					// A chicken spawned here is named csipChicken so the next lookup finds it.
					// Each point then holds at most one such chicken until it is destroyed after 3
					// s.
					int tnScreenSide = Random.Range(0, mChickePoints.Length);
					
					GameObject tGOfindChicken = MyTools.FindObjectReq(mChickePoints[tnScreenSide], "csipChicken");

					if(tGOfindChicken == null)
					{
						GameObject tChického = MyTools.AddChildPrefab(mChickePoints[tnScreenSide], "appearingChicken/appearingChicken_Prefab");
						
						tChického.name = "csipChicken";
						tChického.transform.localEulerAngles = new Vector3(-90.0f, 0.0f, 0.0f); 
						tChického.GetComponent<Animation>().Play("appear"+Random.Range(1,4));
						Destroy(tChického, 3.0f);
					}// find
				} // else
			} // if mCnt>mTimeEnd
		} // if mIsFreeSPin
	} // update
}
