/*
 * Runs the treasure big win. BigWinStart adds stars under the main camera, shows the popup and
 * waits for PopUpEnd. Update then starts a coroutine that opens the canvas, grows and shrinks a
 * diamond, and closes the canvas; 0.1 s later it sends BigWinEnd to the receiver. The free-spin
 * methods swap the base frame and the free-spin glow.
 */
using System.Collections;
using UnityEngine;

public class TreasureBigWin : MonoBehaviour
{
	public static TreasureBigWin mInstance;
	
	public GameObject goDiamond;
	public Vector3 GreenDiamondRotation = new Vector3(-125.0f, 0.0f, 0.0f);
	
	public GameObject goFreeSpinChangeEffect;
	public GameObject goFreeSpinCsillogas;
	public GameObject goFrameBase;
	
	private enum BigWinState
	{
		NOP = 0,
		StartDialog = 1,
		PlayBig = 2,
		EndBig = 3
	}
	
	private BigWinState mState = BigWinState.NOP;
	
	private GameObject mReceiver;
	private float mBigWinCoin;
	private bool mDialogOn;
	private float mCnt;
	
	public void FreeSpinStart ()
	{
		goFrameBase.SetActive(false);
		goFreeSpinCsillogas.SetActive(true);
		
		goFreeSpinChangeEffect.SetActive(false);
		// Switching the effect off and then on re-triggers it even when it was already active.
		goFreeSpinChangeEffect.SetActive(true);
	}
   
	public void FreeSpinEnd ( bool isCahnge = true )
	{
		goFrameBase.SetActive(true);
		goFreeSpinCsillogas.SetActive(false);
		goFreeSpinChangeEffect.SetActive(false);
		if ( isCahnge )
		{
			goFreeSpinChangeEffect.SetActive(true);
		}
	}

	private void OnDestroy()
	{
		mInstance = null;
	}

	private void Start()
	{
		mInstance = this;
		
		// Calling FreeSpinEnd(false) shows the base frame without playing the change effect.
		FreeSpinEnd(false);
	}
	
	public void BigWinStart ( GameObject aReceiver, float aBigWinCoin )
	{
		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;
		
		//background csillogás
		GameObject goBackCsilloStars = MyTools.AddChildPrefab(DGame.GetMyMainCamera().gameObject, "BigwinStars");
		goBackCsilloStars.transform.localPosition = new Vector3(0,0,2.5f);
		goBackCsilloStars.SetActive(true);
		
		mDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.TreasureBigWin, "" + (int) mBigWinCoin, gameObject);
		mCnt = 0;
		mState = BigWinState.StartDialog;

	}
	
	// Call back fgv
	public void PopUpEnd ( int aId )
	{
		mDialogOn = false;
	}

	IEnumerator BigWinStates()
	{
		TreasureGame.mTreasureGame.CanvasOpen();
		
		
		// Timeline: the diamond appears 1.1 s after the canvas opens and grows to scale 2 over 1
		// s. It starts shrinking at 2.5 s, is destroyed 1 s later, and the disappear effect is
		// removed after 0.1 s.
		yield return new WaitForSeconds ( 1.1f );
		
		GameObject go = MyTools.AddChildPrefab(DGame.GetMyMainCamera().gameObject, "Diamond/diamondAppear");
		go.transform.localPosition = new Vector3(0,0,1.5f);
		Destroy ( go, 2.0f );

		GameObject go1 = MyTools.AddChildPrefab(DGame.GetMyMainCamera().gameObject, "Diamond/diamondPrefab");
		go1.transform.localPosition = new Vector3(0,0,1.5f);
		go1.transform.localEulerAngles = GreenDiamondRotation;
		go1.transform.localScale = Vector3.zero;
		
		iTween.ScaleTo ( go1, iTween.Hash ( "x", 2f, "y", 2f, "z", 2f, 
														"time", 1.0f, 
														"easetype", iTween.EaseType.easeInOutSine,
														"islocal", true ) );
		
		yield return new WaitForSeconds ( 2.5f );
		
		iTween.ScaleTo ( go1, iTween.Hash ( "x", 0f, "y", 0f, "z", 0f, 
														"time", 1.0f, 
														"easetype", iTween.EaseType.easeInOutSine,
														"islocal", true ) );
		yield return new WaitForSeconds ( 1.0f );
		
		Destroy(go1);
		GameObject go2 = MyTools.AddChildPrefab(DGame.GetMyMainCamera().gameObject, "Diamond/diamondDisappear");
		go2.transform.localPosition = new Vector3(0,0,1.5f);
		
		yield return new WaitForSeconds ( 0.1f );
		Destroy ( go2 );
		
		// CanvasClose runs as a coroutine on TreasureGame, so this coroutine moves on without
		// waiting for it.
		TreasureGame.mTreasureGame.StartCoroutine(TreasureGame.mTreasureGame.CanvasClose());
		mCnt = 0;
		mState = BigWinState.EndBig;
	}

	private void Update()
	{
		switch ( mState )
		{
			case BigWinState.StartDialog:
				if ( !mDialogOn )
				{
					StartCoroutine(BigWinStates());
					mCnt = 0;
					// PlayBig has no case in Update, so nothing happens here until the coroutine
					// sets EndBig.
					mState = BigWinState.PlayBig;
				}
				break;
				
			case BigWinState.EndBig:
				mCnt += Time.deltaTime;
				if ( mCnt > 0.1f )
				{
					mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
					mCnt = 0;
					mState = BigWinState.NOP;
				}
				break;
		}
	}
}
