/*
 * Runs a treasure hidden-object bonus round as a state machine that Update advances on timers and
 * on dialog closure. MiniGamePreInit links GenHiddenGameMan and stores the receiver. MiniGameInit
 * starts the sequence: a camera delay, then a start popup. PopUpEnd clears mDialogOn, which both
 * dialog states wait on. HiddenGameOver moves to the end popup, after which the win is sent, the
 * receiver gets "HiddenGameEnd", and the state returns to NOP. mInstance points to the live
 * instance and is cleared on destroy.
 */
using UnityEngine;

public class TreasureBonusGameMan : MonoBehaviour {
	public static TreasureBonusGameMan mInstance;
	public int myId;
	public GameObject myGenHiddenGameManGo;
	GenHiddenGameMan myGenHiddenMan;
	GameObject mReceiver;

	GameObject mTarget;
	GameObject mTargetStart;
	Quaternion startRot;

	enum BonusGameState {
		NOP,
		StartCamera,
		StartDialog,
		PlayBonus,
		ShowEndDialog,
		EndDialog,
		EndCamera,
		EndBonus,
	};
	BonusGameState mState;
	float mCnt;
	bool mDialogOn;

	void OnDestroy() {
		mInstance = null;
	}

	void Start() {
		mInstance = this;

		mState = BonusGameState.NOP;

		mTargetStart = new GameObject();
		mTargetStart.transform.localPosition = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		mTargetStart.transform.eulerAngles = DGame.GetMyMainCamera().gameObject.transform.eulerAngles;

		mTarget = new GameObject();
		mTarget.transform.localPosition = new Vector3(-37.9f, DGame.GetMyMainCamera().gameObject.transform.localPosition.y, -28.4f);
		startRot = DGame.GetMyMainCamera().gameObject.transform.localRotation;
	}

	public void MiniGamePreInit(GameObject aReceiver) {
		myGenHiddenMan = myGenHiddenGameManGo.GetComponent<GenHiddenGameMan>();
		myGenHiddenMan.MiniGamePreInit(gameObject);
		mReceiver = aReceiver;
	}

	public void MiniGameInit(GameObject aReceiver) {
		myGenHiddenMan.MiniGameInit();

		mCnt = 0;
		mState = BonusGameState.StartCamera;
	}

	/// <summary>
	/// The room argument is ignored; it only restarts the timer for the end sequence.
	/// </summary>
	public void HiddenGameOver(int aActiceHiddenRoom)
	{
		mCnt = 0f;
		mState = BonusGameState.ShowEndDialog;
	}

	public void PopUpEnd(int aId) {
		mDialogOn = false;
	}
	
	void Update() {
		// Labels are refreshed only from PlayBonus onward, after MiniGameRealInit has run. They
		// are not refreshed during the opening camera and dialog.
		if (mState == BonusGameState.PlayBonus
			|| mState == BonusGameState.ShowEndDialog
			|| mState == BonusGameState.EndDialog
			|| mState == BonusGameState.EndBonus
		 ) {
			myGenHiddenMan.LabelsRefresh();
		}
		switch(mState) {
		case BonusGameState.StartCamera:
			mCnt += Time.deltaTime;
			if (mCnt > 0.4f) {
				mDialogOn = true;
				InGameGui.PopUpTableActivate(InGameGui.PopUpState.TreasureMiniGameStart, "", gameObject);
				mCnt = 0;
				mState = BonusGameState.StartDialog;
			}
			break;
		case BonusGameState.StartDialog:
			if (mDialogOn == false) {
				myGenHiddenMan.MiniGameRealInit();
				mCnt = 0;
				mState = BonusGameState.PlayBonus;
			}
			break;
		case BonusGameState.PlayBonus:
			break;
		case BonusGameState.ShowEndDialog:
			mCnt += Time.deltaTime;
			// After 0.5 s, sends the hidden-object controller back to base if there is one. It
			// then shows the win popup with the total prize as text, or the lose popup when the
			// prize is 0 or less.
			if (mCnt>= 0.5f) {
				HOCtrl vHONot = TreasureGame.mTreasureGame.GetHOCtrl();
				if (vHONot != null) {
					vHONot.Move2Base();
				}
				mDialogOn = true;
				string vStr = "" + myGenHiddenMan.mTotalWinPrize;
				if (myGenHiddenMan.mTotalWinPrize>0)
				{
					InGameGui.PopUpTableActivate(InGameGui.PopUpState.TreasureMiniGameEnd, vStr, gameObject);
				} else {
					InGameGui.PopUpTableActivate(InGameGui.PopUpState.TreasureMiniGameLose, "", gameObject);
				}
				mCnt = 0;
				mState = BonusGameState.EndDialog;
			}
			break;
		case BonusGameState.EndDialog:
			if (mDialogOn == false) {
				// Reached once per round, because the state leaves EndDialog straight away, so the
				// win amount is sent only once.
				GenHiddenGameMan.SendServerTheWinAmount();
				mCnt = 0;
				mState = BonusGameState.EndCamera;
			}
			break;
		case BonusGameState.EndCamera:
			mCnt += Time.deltaTime;
			if (mCnt > 1) {
				// DontRequireReceiver keeps SendMessage from reporting an error when the receiver
				// has no HiddenGameEnd method.
				mReceiver.SendMessage("HiddenGameEnd", SendMessageOptions.DontRequireReceiver);
				myGenHiddenMan.mBottomMiniGameGui.BottomGuiEnd();
				myGenHiddenMan.EndLabels();
				mCnt = 0;
				mState = BonusGameState.EndBonus;
			}
			break;
		case BonusGameState.EndBonus:
			mCnt += Time.deltaTime;
			// A one-second pause before NOP, when label refreshing stops.
			if (mCnt >= 1) {
				mCnt = 0;
				mState = BonusGameState.NOP;
			}
			break;
		}
	}
}
