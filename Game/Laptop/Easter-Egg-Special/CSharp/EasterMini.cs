/*
 * Runs the egg-picking bonus. Enabling the object builds the eggs, opens the start popup and
 * starts a timed sequence in Update: doors open, the camera moves in, the player picks, values are
 * revealed, the end popup shows, the doors close and the camera moves back. Taps arrive through
 * MeshPressed, and each revealed egg takes the next value from the award array fetched from the
 * game. The round ends once three revealed eggs share a value, after which the main game's loops
 * are restored and EasterGame.EndEasterMini is called. Disabling the object destroys the spawned
 * eggs and labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EasterMini : MonoBehaviour
{
	/// <summary>
	/// Steps run in order from DoorOpen to End, and Play waits for MeshPressed to move on to Done.
	/// </summary>
	enum State {
		NOP,
		DoorOpen,
		StartAnim,
		StartDialog,
		Play,
		Done,
		ShowEndDialog,

		EndDialog,
		EndAnim,
		End,
	}

	public List<GameObject>EggPos;
	public GameObject Root;
	public GameObject MyCamera;
	public GameObject NGUIRoot;
	public GameObject CamPosStart;
	public GameObject CamPosEnd;
	public GameObject Canvas;

	public GameObject DoorLeft;
	public GameObject DoorRight;
	public GameObject FakeDoor;
	public GameObject ReelCanvas;

	public GameObject TubeA;
	public GameObject TubeB;

	public List<Egg> mEgg = new List<Egg>();

	float mCamTime = 0;
	/// <summary>
	/// True while a popup opened by this object is showing; PopUpEnd clears it.
	/// </summary>
	bool mDialogOn = false;
	float mCnt = 0;

	Vector3 mCameraBasePos;
	Vector3 mCameraNearPos;

	int mBonusLoopSfxHandler = 0;
	/// <summary>
	/// Door opening angle in degrees, shared by the opening and closing steps.
	/// </summary>
	float mDoorAlpha = 0;

	Vector3 TubeABase;
	Vector3 TubeBBase;
	Vector3 TubeADown;
	Vector3 TubeBDown;
	
	void OnEnable()
	{
		Init();
	}
	
	void OnDisable()
	{
		Cleanup();
	}
	
	void Awake()
	{
	}
	
	void Start()
	{
	}
	
	private State mState = State.NOP;
	private RewardDesc mSelectedRewardDesc = null;
	/// <summary>
	/// Values handed to eggs in reveal order by GetAward.
	/// </summary>
	public int[] mAward;
	private int mAwardNdx;
	public BottomMiniGameGui mBottomMiniGameGui;

	void Update () 
	{
		switch(mState)
		{
		case State.DoorOpen:
		{
			// The doors swing at 100 degrees per second, so reaching 120 degrees takes about 1.2
			// s.
			mDoorAlpha += Time.deltaTime * 100f;

			if(mDoorAlpha >= 120)
			{
				mState = State.StartAnim;
			}

			DoorLeft.transform.localEulerAngles = new Vector3(0, mDoorAlpha, 0);
			DoorRight.transform.localEulerAngles = new Vector3(0, -mDoorAlpha, 0);
		}
		break;
		case State.StartAnim:
		{
			// Camera and tubes ease in over 0.625 s (rate 1.6), while the step itself lasts 1 s,
			// counted by mCnt from 0 set in Init.
			if(mCamTime < 1)
			{
				mCamTime += Time.deltaTime * 1.6f;
				if(mCamTime > 1) mCamTime = 1f;
				DGame.GetMyMainCamera().transform.position = Vector3.Lerp(mCameraBasePos, mCameraNearPos, mCamTime);
				TubeA.transform.localPosition = Vector3.Lerp(TubeABase, TubeADown, mCamTime);
				TubeB.transform.localPosition = Vector3.Lerp(TubeBBase, TubeBDown, mCamTime);
			}
			
			mCnt += Time.deltaTime;
			if (mCnt > 1)
			{
				mState = State.StartDialog;
			}
		}
		break;
			
		case State.StartDialog:
		{
			// Play begins only after the start popup from Init is closed. At that point the main
			// game's music and conveyor loops are muted and the bonus loop starts.
			if (!mDialogOn)
			{
				mState = State.Play;
				Sfx.SetSfxVolume(EasterGame.mInstance.mMusicSfxHandler, 0f, true);
				Sfx.SetSfxVolume(EasterGame.mInstance.mConveyorSfxHandler, 0f, true);
				mBonusLoopSfxHandler = Sfx.PlaySfx("EggBonus");
				SubGameHelper.ReInit();
			}
		}
		break;

		case State.Play:
		{

		}
		break;
			
		case State.Done:
		{
			mCnt += Time.deltaTime;
			if (mCnt >= 1.7f)
			{
				mBottomMiniGameGui.SetEndLabel(mAward, mSelectedRewardDesc.mValue);
				mState = State.ShowEndDialog;
				FadeOut();
				// Seeds the next timer at 0.15 to 0.25 s, so the end popup appears about 1.75 to
				// 1.85 s later.
				mCnt = 0.15f + Random.value * 0.1f;
				Sfx.PlaySfx("Reward");
			}
		}
		break;

		case State.ShowEndDialog:
		{
			mCnt += Time.deltaTime;
			
			if(mCnt >= 2)
			{
				mState = State.EndDialog;
				string s = Nut.GetRewardString (mSelectedRewardDesc.mValue);
				s = "" + mSelectedRewardDesc.mValue;
				mDialogOn = true;
				InGameGui.PopUpTableActivate(InGameGui.PopUpState.EasterMiniGameEnd, s, gameObject, 1);
				mBottomMiniGameGui.EndMiniGame();
			}
		}
		break;
			
		case State.EndDialog:
		{
			// Runs for one frame only: it restores the muted loops, stops the bonus loop and
			// clears the reward labels.
			Sfx.SetSfxVolume(EasterGame.mInstance.mMusicSfxHandler, 1f, true);
			Sfx.SetSfxVolume(EasterGame.mInstance.mConveyorSfxHandler, 1f, true);
			Sfx.StopSfx(mBonusLoopSfxHandler);
			mState = State.EndAnim;
			mCnt = 0f;
			MyTools.DestroyChildren(NGUIRoot);
		}
		break;
		case State.EndAnim:
		{
			mDoorAlpha -= Time.deltaTime * 100f;
			
			if(mDoorAlpha <= 0)
			{
				mDoorAlpha = 0f;
				mState = State.End;
			}
			
			DoorLeft.transform.localEulerAngles = new Vector3(0, mDoorAlpha, 0);
			DoorRight.transform.localEulerAngles = new Vector3(0, -mDoorAlpha, 0);
		}
		break;
		case State.End:
		{
			// Camera and tubes move back over 1 s. The mini game closes only after that and after
			// the end popup is dismissed.
			mCamTime -= Time.deltaTime;
			if(mCamTime <= 0)
			{
				if(!mDialogOn)
				{
					mCamTime = 0f;
					EasterGame.EndEasterMini();
					mState = State.NOP;
					EasterWonkaRabbit.mIsMiniGame = false;
				}
			}
			DGame.GetMyMainCamera().transform.position = Vector3.Lerp(mCameraBasePos, mCameraNearPos, mCamTime);
			TubeA.transform.localPosition = Vector3.Lerp(TubeABase, TubeADown, mCamTime);
			TubeB.transform.localPosition = Vector3.Lerp(TubeBBase, TubeBDown, mCamTime);
		}
		break;
		}
	}
	
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}

	public int GetAward()
	{
		// Each opened egg consumes one entry, and the index is not checked against the array
		// length.
		return mAward[mAwardNdx++];
	}
	
	private void Init()
	{
		UIRoot r = NGUITools.FindInParents<UIRoot> (BottomGui.mInstance.gameObject);
		mBottomMiniGameGui = MyTools.AddChildPrefab (r.gameObject, "Prefabs/BottomMiniGameGuiPrefab").GetComponent<BottomMiniGameGui>();
		mBottomMiniGameGui.strBgSpriteName = "foot";
		mBottomMiniGameGui.strMiniguiOpenSpriteName = new string[]{"bottomhud_mini_closed"};
		mBottomMiniGameGui.BonusHudInit(gameObject);
		EasterWonkaRabbit.mIsMiniGame = true;
		mEgg.Clear();
		mAward = DGame.mInstance.GetBonusArray();
		mAwardNdx = 0;

		for (int i=0; i<EggPos.Count; i++)
		{
			GameObject go = MyTools.AddChildPrefab (Root, "Prefabs/EggPrefabD");
			go.transform.position = EggPos[i].transform.position;

			GameObject go2 = MyTools.AddChildPrefab (Root, "Prefabs/FakeShadowMiniGame");
			go2.transform.position = EggPos[i].transform.position;

			Egg egg = go.GetComponent<Egg>();
			egg.Init (this, i, MyCamera);
			mEgg.Add(egg);

			MeshPress mp = go.GetComponent<MeshPress>();
			mp.Id = i;
			mp.Receiver = gameObject;
			mp.CameraObj = MyCamera;
		}

		mCamTime = 0;
		// The bonus camera is placed at the CamPosEnd pose.
		SetCamera (1);

		mState = State.DoorOpen;
		mSelectedRewardDesc = null;
		mCnt = 0;

		// Both tubes drop 0.5 units while the camera moves in.
		TubeADown = TubeABase = TubeA.transform.localPosition;
		TubeBDown = TubeBBase = TubeB.transform.localPosition;

		TubeADown.y -= 0.5f;
		TubeBDown.y -= 0.5f;

		mDoorAlpha = 0;
		FakeDoor.SetActive(false);

		ReelCanvas.SetActive(false);

		mCameraBasePos = DGame.GetMyMainCamera().transform.position;
		mCameraNearPos = mCameraBasePos;

		// The near position is 1 unit lower and 6 units forward along z from the main camera's
		// position.
		mCameraNearPos.y -= 1;
		mCameraNearPos.z += 6;

		mDialogOn = true;

		InGameGui.PopUpTableActivate(InGameGui.PopUpState.EasterMiniGameStart, "", gameObject, 1);
	}
	
	private void Cleanup()
	{
		mEgg.Clear();
		MyTools.DestroyChildren (Root);
		MyTools.DestroyChildren (NGUIRoot);

		FakeDoor.SetActive(true);

		ReelCanvas.SetActive(true);
	}
	
	private void SetCamera(float atime)
	{
		MyCamera.transform.position = Vector3.Lerp(CamPosStart.transform.position, CamPosEnd.transform.position, atime);
		MyCamera.transform.rotation = Quaternion.Slerp(CamPosStart.transform.rotation, CamPosEnd.transform.rotation, atime);
	}
	
	public void MeshPressed(int aId)
	{
		// Taps outside the Play step are ignored.
		if(mState != State.Play)
			return;
		
		mEgg[aId].Play(NGUIRoot);
		
		// Counts revealed eggs per reward value, rebuilt from all eggs after each tap. Example:
		// revealed values 100, 50, 100, 100 give 100 a count of 3, which ends the round with 100
		// selected.
		List<RewardDesc> list = new List<RewardDesc>();
		for(int i = 0; i<mEgg.Count; ++i)
		{
			if(mEgg[i].mWaiting == false)
			{
				bool found = false;
				for(int k = 0; k<list.Count; ++k)
				{
					if(list[k].mValue == mEgg[i].mRewardValue)
					{
						found = true;
						++list[k].mUserInt;
						break;
					}
				}
				
				if(found == false)
				{
					RewardDesc temp = new RewardDesc(mEgg[i].mRewardValue);
					temp.mUserInt = 1;
					list.Add(temp);
				}
			}
		}
		
		for(int i = 0; i<list.Count; ++i)
		{
			if(list[i].mUserInt >= 3)
			{
				StartCoroutine (SetGameEndBottomGui ());
				mState = State.Done;
				mSelectedRewardDesc = list[i];
				mCnt = 0;
				break;
			}
		}
	}

	IEnumerator SetGameEndBottomGui()
	{
		yield return new WaitForSeconds(1);
		int aWin = mSelectedRewardDesc.mValue;
		for (int i = 0; i < 12; i++)
		{
			if(mAward[i] != aWin)
			{
				yield return new WaitForSeconds(0.3f);
			}
		}
	}

	void FadeOut()
	{
		// Dims every revealed egg whose value differs from the winning one.
		for(int i = 0; i<mEgg.Count; ++i)
		{
			if(mEgg[i].mWaiting == false)
			{
				if(mSelectedRewardDesc.mValue != mEgg[i].mRewardValue)
				{
					mEgg[i].FadeOut();
				}
			}
		}
	}
}
