/*
 * Runs the big-win popup. BigWinStart shows the popup with the coin amount and waits for PopUpEnd
 * to clear the dialog flag. Update then waits another half second and sends BigWinEnd to the
 * receiver. Start registers the static instance and OnDestroy clears it.
 */
using UnityEngine;

public class SpaBigWin : MonoBehaviour
{
	public static SpaBigWin mInstance;
	
	private GameObject mReceiver;
	private float mBigWinCoin;
	private float mCnt;
	private bool mDialogOn;
	private float mTimeEnd;
	
	private enum BigWinState
	{
		NOP = 0,
		StartDialog = 1,
		EndDialog = 2,
		PlayBig = 3
	}
	
	private BigWinState mState = BigWinState.NOP;
	
	private void OnDestroy()
	{
		mInstance = null;
	}

	private void Start()
	{
		mInstance = this;
	}
	
	public void BigWinStart ( GameObject aReceiver, float aBigWinCoin )
	{
		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;
		mDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.SpaBigWin, "" + (int) mBigWinCoin, gameObject);
		mCnt = 0;
		mState = BigWinState.StartDialog;
	}
	
	// Call back fgv
	public void PopUpEnd ( int aId )
	{
		mDialogOn = false;
	}
	
	private void Update()
	{
		switch ( mState )
		{
			case BigWinState.StartDialog:
				if ( !mDialogOn )
				{
					mCnt = 0;
					mState = BigWinState.EndDialog;
				}
				break;
				
				case BigWinState.EndDialog:
				mCnt += Time.deltaTime;
				if ( mCnt > 0.5f )
				{
					// Requires mReceiver to be set, because SendMessage is called on it without a
					// check.
					mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
					mCnt = 0;
					mState = BigWinState.NOP;
				}
				break;
		}
	}
}
