/*
 * Runs a timed bonus sequence around a house. MiniGamePreInit sets the state to StartCamera, and
 * Update then walks an enum state machine on the mCnt timer, opening the door, fading the lights
 * and jumping the main camera. It waits for the start popup to close before handing play to
 * GenHiddenGameMan. HiddenGameOver moves the machine into the ending states, which show a win or
 * lose popup, send the win amount, put the camera and door back and finally call MiniGameEnd.
 * PopUpEnd clears mDialogOn, which is the only thing that lets the two dialog states move on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HanselBonusGameMan : MonoBehaviour
{
	public static HanselBonusGameMan mInstance = null;

	public GameObject[] mGameOffElements;
	public GameObject mAllMiniGame;
	public GameObject mHouseDoor;
	public GameObject mHouseLight;
	public GameObject mCameraLight;

	public GameObject[] mHouseWindows;
	public GameObject[] mHouseWindowLights;
	/// <summary>
	/// Window colours read in Start, one per entry of mHouseWindows, so SetWindowFlicker can
	/// restore a window after blacking it out.
	/// </summary>
	Color[] mHouseWindowBaseColors = null;

	/// <summary>
	/// Overwritten in StartCamera3 just before the camera jumps to mCameraNewPos, and written back
	/// to the camera in EndCamera2.
	/// </summary>
	Vector3 mCameraStartPos;
	Vector3 mCameraStartRot;
	public GameObject mCameraNewPos;

	/// <summary>
	/// Handle from Sfx.PlaySfx when play begins; it is passed to Sfx.StopSfx once the end dialog
	/// closes.
	/// </summary>
	public int mFireSfxHandler = -1;
	public int myId;
	HOCtrl myHOCtrl;

	void OnDestroy()
	{
		mInstance = null;
	}

	void Start()
	{
		mInstance = this;

		mState = BonusGameState.NOP;

		mCameraStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;

		mHouseWindowBaseColors = new Color[mHouseWindows.Length];
		for (int i = 0; i < mHouseWindowBaseColors.Length; i++)
		{
			mHouseWindowBaseColors[i] = mHouseWindows[i].GetComponent<Renderer>().material.color;
		}

		// The HOCtrl stays hidden until the start dialog closes in StartDialog.
		HOCtrl hocObj = HanselGame.mInstance.GetHOCtrl(0);
		if (hocObj != null)
		{
			hocObj.SetActive(false);
		}

		// Start leaves the ending look in place: both lights transparent and disabled, and the
		// mini game root hidden.
		MiniGameEnd();
	}

	public void MiniGameEnd()
	{
		// Id -1 disables every StuffMaterialGradient on the light unless one has myId -1. Alpha is
		// then zeroed directly, so the light is invisible whatever the last gradient left.
		SetMaterialGradient(-1, mCameraLight);
		Color c1 = mCameraLight.GetComponent<Renderer>().materials[0].GetColor("_Color");
		c1.a = 0;
		mCameraLight.GetComponent<Renderer>().materials[0].SetColor("_Color", c1);
		mCameraLight.SetActive(false);

		SetMaterialGradient(-1, mHouseLight);
		Color c2 = mHouseLight.GetComponent<Renderer>().materials[0].GetColor("_TintColor");
		c2.a = 0;
		mHouseLight.GetComponent<Renderer>().materials[0].SetColor("_TintColor", c2);
		mHouseLight.SetActive(false);

		mAllMiniGame.SetActive(false);
	}
	/// <summary>
	/// Must run before Update does anything, since it moves the state off NOP. The lights are
	/// enabled here still at the alpha 0 left by MiniGameEnd, so the gradients started in later
	/// states begin from invisible.
	/// </summary>
	public void MiniGamePreInit()
	{
		mAllMiniGame.SetActive(true);
		GenHiddenGameMan.mInstance.MiniGamePreInit(gameObject);

		myHOCtrl = HanselGame.mInstance.GetHOCtrl(0);

		mCameraLight.SetActive(true);
		mHouseLight.SetActive(true);

		mCnt = 0;
		mState = BonusGameState.StartCamera;
	}
	/// <summary>
	/// Hides every object in mGameOffElements; EndCamera turns them all back on.
	/// </summary>
	public void MiniGameInit()
	{
		for (int i = 0; i < mGameOffElements.Length; i++)
		{
			mGameOffElements[i].SetActive(false);
		}
	}
	/// <summary>
	/// Started once play begins. After 4 s, window 0 blinks dark for 0.1 s, then window 1 together
	/// with lights 1 and 2. This needs at least two windows and three window lights.
	/// </summary>
	IEnumerator SetWindowFlicker()
	{
		yield return new WaitForSeconds(4.0f);

		mHouseWindows[0].GetComponent<Renderer>().material.color = Color.black;
		mHouseWindowLights[0].SetActive(false);

		yield return new WaitForSeconds(0.1f);
		mHouseWindows[0].GetComponent<Renderer>().material.color = mHouseWindowBaseColors[0];
		mHouseWindowLights[0].SetActive(true);

		yield return new WaitForSeconds(0.1f);
		mHouseWindows[1].GetComponent<Renderer>().material.color = Color.black;
		mHouseWindowLights[1].SetActive(false);
		mHouseWindowLights[2].SetActive(false);

		yield return new WaitForSeconds(0.1f);
		mHouseWindows[1].GetComponent<Renderer>().material.color = mHouseWindowBaseColors[1];
		mHouseWindowLights[1].SetActive(true);
		mHouseWindowLights[2].SetActive(true);
	}

	/// <summary>
	/// Restarts the gradient whose myId equals anId by switching it off and on, and disables the
	/// rest. For example, anId 1 on a light with gradients 1 and 2 restarts 1 and stops 2.
	/// </summary>
	void SetMaterialGradient(int anId, GameObject go)
	{
		StuffMaterialGradient[] mg = new StuffMaterialGradient[2];
		mg = go.GetComponents<StuffMaterialGradient>();
		int countMg = mg.Length;
		for (int i = 0; i < countMg; i++)
		{
			if (mg[i].myId == anId)
			{
				mg[i].enabled = false;
				mg[i].enabled = true;
			}
			else
			{
				mg[i].enabled = false;
			}
		}
	}

	/// <summary>
	/// Each timed state adds Time.deltaTime to mCnt, moves on once mCnt passes its threshold, and
	/// resets mCnt to 0.
	/// </summary>
	enum BonusGameState
	{
		NOP = 0,
		StartCamera,
		StartCamera2,
		StartCamera3,
		StartCamera4,
		StartDialog,
		PlayBonus,

		ShowEndDialog,
		EndDialog,
		EndCamera,
		EndCamera2,
		EndCamera3,
		EndBonus
	};

	BonusGameState mState;

	float mCnt;
	/// <summary>
	/// Set true when a popup is opened with this object as its receiver; cleared by PopUpEnd.
	/// </summary>
	bool mDialogOn;

	/// <summary>
	/// Sends the HOCtrl back to base and starts the ending, whatever state was active.
	/// </summary>
	public void HiddenGameOver(int aActiveHiddenRoom)
	{
		if (myHOCtrl != null)
		{
			myHOCtrl.Move2Base();
		}

		mCnt = 0;
		mState = BonusGameState.ShowEndDialog;
	}
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	void Update()
	{
		// Labels refresh every frame during play, the end dialog states and EndBonus.
		if (mState == BonusGameState.PlayBonus ||
			mState == BonusGameState.ShowEndDialog ||
			mState == BonusGameState.EndDialog ||
			mState == BonusGameState.EndBonus)
		{
			GenHiddenGameMan.mInstance.LabelsRefresh();
		}

		switch (mState)
		{
			case BonusGameState.StartCamera:
				mCnt += Time.deltaTime;
				// The intro thresholds add up to 2.5 + 1 + 1.5 + 1 = 6 s before the start popup
				// opens.
				if (mCnt > 2.5f)
				{
					// The door turns to local z -120 over 1 s; EndCamera3 turns it back to 0.
					iTween.RotateTo(mHouseDoor, iTween.Hash("z", -120f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
					SetMaterialGradient(1, mHouseLight);

					mCnt = 0;
					mState = BonusGameState.StartCamera2;
				}

				break;
			case BonusGameState.StartCamera2:
				mCnt += Time.deltaTime;
				if (mCnt > 1.0f)
				{
					SetMaterialGradient(1, mCameraLight);

					mCnt = 0;
					mState = BonusGameState.StartCamera3;
				}

				break;
			case BonusGameState.StartCamera3:
				mCnt += Time.deltaTime;
				if (mCnt > 1.5f)
				{
					// The pose is read again right before the jump, so EndCamera2 restores where
					// the camera was at this moment.
					mCameraStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
					mCameraStartRot = DGame.GetMyMainCamera().gameObject.transform.localEulerAngles;

					DGame.GetMyMainCamera().gameObject.transform.localPosition = mCameraNewPos.transform.localPosition;
					DGame.GetMyMainCamera().gameObject.transform.localEulerAngles = mCameraNewPos.transform.localEulerAngles;
					// Gradient 1 runs on the camera light before the jump and gradient 2 after it;
					// EndCamera and EndCamera2 repeat that pairing.
					SetMaterialGradient(2, mCameraLight);

					mCnt = 0;
					mState = BonusGameState.StartCamera4;
				}

				break;
			case BonusGameState.StartCamera4:
				mCnt += Time.deltaTime;
				if (mCnt > 1.0f)
				{
					GenHiddenGameMan.mInstance.MiniGameInit();

					mDialogOn = true;
					// The popup reports back through PopUpEnd, which lets StartDialog proceed.
					InGameGui.PopUpTableActivate(InGameGui.PopUpState.HanselMiniGameStart, "", gameObject, 1);

					HanselGame.mInstance.MiniGameSfxStartLoop();
					mCnt = 0;
					mState = BonusGameState.StartDialog;
				}

				break;
			case BonusGameState.StartDialog:
				// This state has no timer and waits only for the popup to close.
				if (!mDialogOn)
				{
					HanselGame.mInstance.MiniGameSfxMusic();
					GenHiddenGameMan.mInstance.MiniGameRealInit();
					StartCoroutine(SetWindowFlicker());

					if (myHOCtrl != null)
					{
						myHOCtrl.SetActive(true);
					}

					mCnt = 0;
					mState = BonusGameState.PlayBonus;

					mFireSfxHandler = Sfx.PlaySfx("Fire");
				}

				break;
			// Idle until HiddenGameOver moves the state to ShowEndDialog.
			case BonusGameState.PlayBonus:
			break;
			case BonusGameState.ShowEndDialog:
				mCnt += Time.deltaTime;
				if (mCnt > 0.8f)
				{
					mDialogOn = true;
					// A total of zero or less shows the lose popup. Otherwise the prize goes in as
					// text, so 150 becomes "150".
					if (GenHiddenGameMan.mInstance.mTotalWinPrize <= 0)
					{
						InGameGui.PopUpTableActivate(InGameGui.PopUpState.HanselMiniGameLose, "", gameObject, 1);
					}
					else
					{
						InGameGui.PopUpTableActivate(InGameGui.PopUpState.HanselMiniGameEnd, "" + GenHiddenGameMan.mInstance.mTotalWinPrize, gameObject, 1);
					}

					GenHiddenGameMan.mInstance.EndLabels();
					mCnt = 0;
					mState = BonusGameState.EndDialog;
				}

				break;
			case BonusGameState.EndDialog:
				if (!mDialogOn)
				{
					// The win is sent and the music stopped only after the player closes the end
					// popup.
					GenHiddenGameMan.SendServerTheWinAmount();
					HanselGame.mInstance.MiniGameSfxStop();
					GenHiddenGameMan.mInstance.mBottomMiniGameGui.BottomGuiEnd();

					mCnt = 0;
					mState = BonusGameState.EndCamera;

					Sfx.StopSfx(mFireSfxHandler);
				}

				break;
			case BonusGameState.EndCamera:
				mCnt += Time.deltaTime;
				if (mCnt > 1.0f)
				{
					for (int i = 0; i < mGameOffElements.Length; i++)
					{
						mGameOffElements[i].SetActive(true);
					}
					if (myHOCtrl != null)
					{
						myHOCtrl.SetActive(false);
					}

					SetMaterialGradient(1, mCameraLight);

					mCnt = 0;
					mState = BonusGameState.EndCamera2;
				}

				break;
			case BonusGameState.EndCamera2:
				mCnt += Time.deltaTime;
				if (mCnt > 1.0f)
				{
					DGame.GetMyMainCamera().gameObject.transform.localPosition = mCameraStartPos;
					DGame.GetMyMainCamera().gameObject.transform.localEulerAngles = mCameraStartRot;

					SetMaterialGradient(2, mCameraLight);
					HanselGame.mInstance.MiniGameEndAndCameraStartBack();

					mCnt = 0;
					mState = BonusGameState.EndCamera3;
				}

				break;
			case BonusGameState.EndCamera3:
				mCnt += Time.deltaTime;
				if (mCnt > 0.5f)
				{
					iTween.RotateTo(mHouseDoor, iTween.Hash("z", 0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
					SetMaterialGradient(2, mHouseLight);

					mCnt = 0;
					mState = BonusGameState.EndBonus;
				}

				break;
			case BonusGameState.EndBonus:
				mCnt += Time.deltaTime;
				if (mCnt > 1.0f)
				{
					// One second after the door starts closing, everything is hidden and the
					// machine returns to NOP.
					MiniGameEnd();
					mCnt = 0;
					mState = BonusGameState.NOP;
				}

				break;
		}
	}
}
