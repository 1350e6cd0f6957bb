/*
 * Runs the chandelier bonus game. MiniGameInit builds the bonus bottom bar, moves the camera to
 * mCameraPlace and initialises Luster. Update then shows the start popup, hides the cats after it
 * closes and calls Luster.Go. LusterDone reports the result, returns the camera to the pose saved
 * in Start, restores the cats and lights, and after the end popup closes and 0.8 s pass, hides
 * Luster and calls CatsGame's EndBonus.
 */
using UnityEngine;

public class CatLustreGameMan : MonoBehaviour {
	public static CatLustreGameMan mInstance;

	public GameObject	mCameraPlace;
	private GameObject	mTarget;
	private GameObject	mTargetStart;

	public BottomMiniGameGui	mBottomMiniGameGui;

	float mIdleCnt;
	float mIdleTimeEnd;
	int	mIdleActNumb;

	private BonusGameState mState;
	enum BonusGameState {
		NOP = 0,
		StartCamera = 1,
		StartDialog = 2,
		StartPlay = 3,
		PlayBonus = 4,
		ShowEndDialog = 5,
		BonusEnd = 6,
	}
	private float	mCnt;

	private bool mDialogOn;

	void OnDestroy() {
		mInstance = null;
	}

	void Start () {
		mInstance = this;
		// The helper object records the camera's pose at startup so that LusterDone can move the
		// camera back there.
		mTargetStart = new GameObject();
		mTargetStart.transform.localPosition = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		mTargetStart.transform.eulerAngles = DGame.GetMyMainCamera().gameObject.transform.eulerAngles;
		mTarget = mCameraPlace;
	}


	/// <summary>
	/// Starts the bonus game. This is the only place that sets the state to StartCamera.
	/// </summary>
	public void MiniGameInit() {
		UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject);
		mBottomMiniGameGui = MyTools.AddChildPrefab(uiRoot.gameObject, "Prefabs/BottomMiniGameGuiPrefab").GetComponent<BottomMiniGameGui>();
		mBottomMiniGameGui.strBgSpriteName = "foot";
		mBottomMiniGameGui.strMiniguiOpenSpriteName = new string[] { "bottomhud_mini_closed" };
		mBottomMiniGameGui.BonusHudInit ( this.gameObject);

		CatBigWin.KonfettiInOut(false);
		CameraAnimation.cameraMoveToTarget(mTarget, 1f, null);

		Luster.Init(this.gameObject);


		mCnt = 0;
		mState = CatLustreGameMan.BonusGameState.StartCamera;
	}


	/// <summary>
	/// aWining is shown as text in the end popup. The state moves on only when PopUpEnd clears
	/// mDialogOn.
	/// </summary>
	public void LusterDone(int aWining) {
		mBottomMiniGameGui.EndMiniGame();
		mDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatMiniGameLustreEnd, "" + aWining, this.gameObject, 1);

		CameraAnimation.cameraMoveToTarget(mTargetStart, 1f, null);
		AnimationBg.CatActivate(true, true);
		// Swaps back from the chandelier lighting to the cats lighting, but only if the chandelier
		// light is currently on.
		if (CatsGame.mCatsGame.Light_Luster != null && CatsGame.mCatsGame.Light_Luster.activeSelf) {
			CatsGame.mCatsGame.Light_Luster.SetActive(false);
			if (CatsGame.mCatsGame.Light_Cats != null) CatsGame.mCatsGame.Light_Cats.SetActive(true);
		}
		mCnt = 0;
		mState = CatLustreGameMan.BonusGameState.ShowEndDialog;
	}

	public void PopUpEnd(int aId) {
		mDialogOn = false;
	}

	void Update () {

		
		switch (mState) {
		// Shows the start popup in the same frame the camera tween begins, then waits for it to
		// close.
		case BonusGameState.StartCamera:
			mCnt += Time.deltaTime;
			mDialogOn = true;
			InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatMiniGameLustreStart, "", this.gameObject, 1);
			mCnt = 0;
			mState = BonusGameState.StartDialog;
			break;
		case BonusGameState.StartDialog:
			if (mDialogOn == false) {
				AnimationBg.CatActivate(false, true);
				mCnt = 0;
				mState = BonusGameState.StartPlay;
			}
			break;
		case BonusGameState.StartPlay:
			mCnt += Time.deltaTime;
			if (mCnt > 0.4f) {
				mState = BonusGameState.PlayBonus;
				mCnt = 0;
				Luster.Go();
			}

			break;
		// Nothing happens here; the game stays in this state until LusterDone is called.
		case BonusGameState.PlayBonus:

			break;
		case BonusGameState.ShowEndDialog:
			if (mDialogOn == false) {
				mCnt = 0;
				mState = BonusGameState.BonusEnd;
			}
			break;
		case BonusGameState.BonusEnd:
			mCnt += Time.deltaTime;
			if (mCnt > 0.8f) {
				Luster.Hide();
				CatsGame.mCatsGame.EndBonus();
				mCnt = 0;
				mState = BonusGameState.NOP;
			}
			break;

		}
	}
}
