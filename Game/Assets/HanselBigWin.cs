/*
 * Drives three effects for the Hansel game: the in-game table background with its particles, the
 * free-spin transition, and a big-win sequence. FreeSpinStart and FreeSpinEnd run coroutines that
 * tween the main camera, a moon and the game space between start positions saved in Start and
 * shifted ones. BigWinStart opens a popup; after PopUpEnd clears mDialogOn, Update plays the
 * big-win particles, sends BigWinEnd to the receiver 0.5 seconds later, and stops the particles
 * 2.5 seconds after that. Start must run first because the tweens use positions it records.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HanselBigWin : MonoBehaviour 
{
	public static HanselBigWin mInstance;
	
	public GameObject inGameTableBg;
	public ParticleSystem[] inGameParticles;
	
	public GameObject mFreeMoon;
	public GameObject mFreeMoonShadow;
	public ParticleSystem mFreeLiderc;
	public GameObject mFreeSpinElements;
	
	Vector3 mCameraStartPos;
	
	public GameObject mGameSpace;
	Vector3 mGameSpaceStartPos;
	bool isFreeSpin;
	
	float mTweenTime = 0.5f;
	Vector3 mMoonEndPos;
	
	enum BigWinState
	{
		NOP,
		StartDialog,
		EndDialog,
		PlayBig
	}
	
	
	GameObject mReceiver;
	float mBigWinCoin;
	float mCnt;
	bool mDialogOn;
	float mTimeEnd;
	
	BigWinState mState;
	
	
	public ParticleSystem mBigWinParticle;
	
	public void inGameTableStart()
	{
		inGameTableBg.SetActive(true);
		for (int i = 0; i < inGameParticles.Length; i++) 
		{
			// Only emission is toggled; the background stays active until inGameTableStop hides
			// it.
			inGameParticles[i].enableEmission = true;
		}
	}
	
	public void inGameTableStop()
	{
		for (int i = 0; i < inGameParticles.Length; i++) 
		{
			inGameParticles[i].enableEmission = false;
		}
		StartCoroutine(inGameTableOut());
	}
	
	IEnumerator inGameTableOut()
	{
		// The background stays visible for 5 seconds after emission stops.
		yield return new WaitForSeconds(5.0f);
		inGameTableBg.SetActive(false);
	}
	
	public void FreeSpinStart()
	{
		if(!isFreeSpin)
		{
			isFreeSpin = true;
			StartCoroutine(FreeStart() );
		}
		else
		{
			DGame.mInstance.mIgnoreSpinButton = false;
			BottomGui.FreeSpinButtonBlinkStart();	
		}
	}
	
	IEnumerator FreeStart()
	{
		if(mFreeMoon != null)
		{
			mFreeMoon.SetActive(true);
		}
		if(mFreeSpinElements != null)
		{
			mFreeSpinElements.SetActive(true);	
		}
		
		//camera
		Vector3 moveTo = mCameraStartPos;
		// Timeline: the camera shifts 144 units left over 2 s; at 0.5 s the moon drops; at 1.1 s
		// the game space slides 110 units left in 0.2 s, then moves a further screen-dependent
		// distance with a bounce. The spin button unlocks about 2.5 s after the start.
		moveTo.x += -144f;
	    iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash("x", moveTo.x, "y", moveTo.y, "z", moveTo.z, "time", 2.0f,  "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		yield return new WaitForSeconds(0.5f);
		
		//moon
		iTween.MoveTo(mFreeMoon, iTween.Hash("y", mMoonEndPos.y, "time", 1.5f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
		MoonShadowStart(0);
		yield return new WaitForSeconds(0.6f);
		 
		
		// game space
		Vector3 moveTo2 = mGameSpaceStartPos;
		moveTo2.x += -110f;
	    iTween.MoveTo(mGameSpace, iTween.Hash("x", moveTo2.x, "y", moveTo2.y, "z", moveTo2.z, "time", 0.2f,  "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.21f);
		
		// moveTo2 keeps its x shift of -110, so this offset adds to it and does not replace it.
		moveTo2.x += -SetCameraSize.CalculateScreenNumber(40f, 43.6f);
		
		iTween.MoveTo(mGameSpace, iTween.Hash("x", moveTo2.x, "y", moveTo2.y, "z", moveTo2.z, "time", 1.2f,  "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
		yield return new WaitForSeconds(1.2f);
		
		DGame.mInstance.mIgnoreSpinButton = false;
		
		BottomGui.FreeSpinButtonBlinkStart();
		BottomGui.mInstance.SetSpinCanvasPosition(false);
		 
		HanselGame.mInstance.mKidHansel.SetActive(false);
	}
	
	public void FreeSpinEnd()
	{
		isFreeSpin = false;
		StartCoroutine(FreeEnd() );
	}
	
	IEnumerator FreeEnd()
	{
		HanselGame.mInstance.mKidHansel.SetActive(true);
		
		//moon 
	    iTween.MoveTo(mFreeMoon, iTween.Hash("y", -50, "time", 1.0f,  "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		MoonShadowStart(1);

		//camera
	    iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash("x", mCameraStartPos.x, "y", mCameraStartPos.y, "z", mCameraStartPos.z, "time", 1.5f,  "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		//game space
	    iTween.MoveTo(mGameSpace, iTween.Hash("x", mGameSpaceStartPos.x, "y", mGameSpaceStartPos.y, "z", mGameSpaceStartPos.z, "time", 1.5f,  "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
	    // The two 1-second waits let the 1.5-second tweens finish before the moon and free-spin
	    // elements are hidden.
	    yield return new WaitForSeconds(1.0f);

		yield return new WaitForSeconds(1.0f);
		if(mFreeMoon != null)
		{
			mFreeMoon.SetActive(false);
		}
		if(mFreeSpinElements != null)
		{
			mFreeSpinElements.SetActive(false);	
		}
		
		BottomGui.mInstance.SetSpinCanvasPosition(false);
	}
	
	void MoonShadowStart(int anId)
	{
	}
	
	void OnDestroy()
	{
		mInstance = null;
	}

	// Use this for initialization
	void Start () 
	{
		mInstance = this;
		inGameTableBg.SetActive(false);		
		
		// Camera and game-space positions are stored once here; FreeEnd tweens back to them.
		mCameraStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		
		if(mGameSpace == null)
		{
			mGameSpace = GameObject.Find("GameSpace");
		}
		
		mGameSpaceStartPos = mGameSpace.transform.localPosition;
		
		isFreeSpin = false;
		mFreeLiderc.gameObject.SetActive(false);
		
		// The moon's scene position becomes its drop target, and the moon is parked at y = -50,
		// the same spot FreeEnd sends it back to.
		mMoonEndPos = mFreeMoon.transform.localPosition;
		mFreeMoon.transform.localPosition = new Vector3(mMoonEndPos.x, -50f, mMoonEndPos.z);
		
		if(mFreeMoon != null)
		{
			mFreeMoon.SetActive(false);
		}
		if(mFreeMoonShadow != null)
		{
			mFreeMoonShadow.SetActive(false);	
		}
		if(mFreeSpinElements != null)
		{
			mFreeSpinElements.SetActive(false);	
		}
	}
	
	public void BigWinStart(GameObject aReceiver, float aBigWinCoin)
	{
		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;
		
		mDialogOn = true;
		// The coin amount is truncated to an int for the popup text.
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.HanselBigWin, "" + (int)mBigWinCoin, gameObject);
		mCnt = 0.0f;
		mState = BigWinState.StartDialog;
	}
	
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(mState)
		{
		case BigWinState.StartDialog:
			if(!mDialogOn)
			{
				// Particles start only after the popup closes, and BigWinEnd is sent 0.5 seconds
				// later.
				mBigWinParticle.Play();
				
				mCnt = 0.0f;
				
				mState = BigWinState.EndDialog;
			}
			
			break;
			
			
		case BigWinState.EndDialog:
			mCnt += Time.deltaTime;
			if(mCnt > 0.5f)
			{
				mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
				
				mCnt = 0.0f;
				mState = BigWinState.PlayBig;
			}
			break;
			
		case BigWinState.PlayBig:
			mCnt += Time.deltaTime;
			// The particles stop 2.5 seconds after BigWinEnd, then the state returns to NOP.
			if(mCnt > 2.5f)
			{
				mBigWinParticle.Stop();
				
				mCnt = 0.0f;
				mState = BigWinState.NOP;
			}
			break;
		}
	}
}
