/*
 * Runs a pick-three nut mini-game. On enable it spawns one nut per position, fetches an award
 * array, zooms the canvas and main camera in, and opens a start popup. Update first plays any
 * canvas zoom, skipping the rest of the frame while it runs. It then drives a state machine from
 * StartAnim through Play, where MeshPressed reveals nuts until three share a reward value, then on
 * to Done, Grab, the end popup and End. PopUpEnd clears mDialogOn, which the StartDialog and
 * EndDialog states wait on, and the Done state reads back the last award that GetAward handed out.
 */
using UnityEngine;
using System.Collections.Generic;

public class NutCracker : MonoBehaviour {

	public List<GameObject> NutPos;
	public GameObject Root;
	public GameObject MyCamera;
	public GameObject NGUIRoot;

	public GameObject CamPosStart;
	public GameObject CamPosEnd;

	public GameObject Canvas;

	public List<Nut> mNut = new List<Nut>();

	public GameObject GrumpyGreenBird;

	/// <summary>
	/// Idle clips the bird cycles through; a new one is chosen each time the current clip's length
	/// has elapsed.
	/// </summary>
	string[] mBirdIdleAnimName = new string[] { "idle_1"
											  , "idle_2"
											  , "idle_3"
											};

	bool mIsBirdIdle;
	int mPrevBirdAnim;
	int mActBirdAnim;
	float mBirdTime;
	float mBirdTimeEnd;

	float mCamTime = 0;

	bool mDialogOn = false;

	enum State {
		NOP,
		StartAnim,
		StartDialog,
		Play,
		Done,
		Grab,
		ShowEndDialog,
		EndDialog,
		EndAnim,
		End,
	};

	/// <summary>
	/// Shared timer that counts up in StartAnim, Done, ShowEndDialog and EndAnim, and counts down
	/// in Grab as the delay before the next grab.
	/// </summary>
	float mCnt;

	Vector3 mCanvasFullScale;
	Vector3 mCanvasStartScale;
	float mCanvasScaleTime = 0;
	bool mCanvasScaleUp;

	Vector3 mCameraBasePos;
	Vector3 mCameraNearPos;

	/// <summary>
	/// Handle of the looping bonus sound, started in StartDialog and stopped in Done and
	/// ShowEndDialog.
	/// </summary>
	int mBonusLoopSfxHandler = -1;

	State mState;

	RewardDesc mSelectedRewardDesc;
	/// <summary>
	/// mAwardNdx counts how many entries GetAward has returned.
	/// </summary>
	public int[] mAward = null;
	int mAwardNdx;

	public BottomMiniGameGui mBottomMiniGameGui;

    // Use this for initialization
    void OnEnable () {
        Init();
	}

	void OnDisable() {
		Cleanup();
	}

	void Awake() {
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (mIsBirdIdle)
		{
			mBirdTime += Time.deltaTime;
			if (mBirdTime > mBirdTimeEnd)
			{
				mPrevBirdAnim = mActBirdAnim;

				mActBirdAnim = Random.Range(0, mBirdIdleAnimName.Length);

				// A repeat of the previous clip steps to the next one, so with three clips a
				// repeated 2 becomes 0.
				if (mActBirdAnim == mPrevBirdAnim)
				{
					mActBirdAnim = (mActBirdAnim + 1) % mBirdIdleAnimName.Length;
				}

				mBirdTime = 0;
				mBirdTimeEnd = GrumpyGreenBird.GetComponent<Animation>()[mBirdIdleAnimName[mActBirdAnim]].length;

				GrumpyGreenBird.GetComponent<Animation>().CrossFade(mBirdIdleAnimName[mActBirdAnim], 0.1f);
			}
		}

		// Zoom time runs at twice frame time, so a full zoom in or out takes half a second; while
		// it runs, the state machine is paused.
		if (mCanvasScaleTime > 0)
		{
			if (mCanvasScaleUp)
			{
				if (!Canvas.activeSelf)
				{
					Canvas.SetActive(true);
				}

				mCanvasScaleTime += Time.deltaTime * 2;

				if (mCanvasScaleTime >= 1)
				{
					Canvas.transform.localScale = mCanvasFullScale;
					mCanvasScaleTime = 0;
					// When the zoom-in ends, the main camera snaps exactly to the near position
					// before SubGameHelper.ReInit is called.
					DGame.GetMyMainCamera().transform.position = mCameraNearPos;

					SubGameHelper.ReInit();
				}
				else
				{
					Canvas.transform.localScale = Vector3.Lerp(mCanvasStartScale, mCanvasFullScale, mCanvasScaleTime);
					DGame.GetMyMainCamera().transform.position = Vector3.Lerp(mCameraBasePos, mCameraNearPos, mCanvasScaleTime);
				}
			}
			else
			{
				mCanvasScaleTime -= Time.deltaTime * 2;

				if (mCanvasScaleTime <= 0)
				{
					// Full scale is restored as the canvas is hidden, so the next Init reads the
					// full scale again rather than a shrunken one.
					Canvas.transform.localScale = mCanvasFullScale;
					mCanvasScaleTime = 0;
					Canvas.SetActive(false);
					DGame.GetMyMainCamera().transform.position = mCameraBasePos;
				}
				else
				{
					Canvas.transform.localScale = Vector3.Lerp(mCanvasStartScale, mCanvasFullScale, mCanvasScaleTime);
					DGame.GetMyMainCamera().transform.position = Vector3.Lerp(mCameraBasePos, mCameraNearPos, mCanvasScaleTime);
				}
			}

			return;
		}

		switch (mState)
		{
		case State.StartAnim:
			// The camera eases from CamPosStart to CamPosEnd using squared time; at 1.6 per second
			// it arrives after 0.625 s, before the 0.8 s switch to StartDialog.
			if (mCamTime < 1)
			{
				mCamTime += Time.deltaTime * 1.6f;
				if (mCamTime > 1) mCamTime = 1;
				SetCamera(mCamTime * mCamTime);
			}

			mCnt += Time.deltaTime;
			if (mCnt > 0.8f)
			{
				mState = State.StartDialog;
			}
			break;

		case State.StartDialog:
			// Waits for PopUpEnd to close the start popup before play begins.
			if (!mDialogOn)
			{
				mState = State.Play;
				mBonusLoopSfxHandler = Sfx.PlaySfx("BonusLoop");
				AmazoniaGame.mAmazoniaGame.MuteCongas(true);
			}
			break;

		case State.Play:
			break;

		case State.Done:
			mCnt += Time.deltaTime;
			if (mCnt >= 1.7f)
			{
				// mAwardNdx - 1 is the last award returned by GetAward, clamped to 0 when none was
				// taken; after three calls, mAward[2] is passed.
				int award = mAwardNdx - 1;
				if (award < 0) award = 0;
				mBottomMiniGameGui.SetEndLabel(mAward, mAward[award]);
				mState = State.Grab;
				FadeOut();
				// Random 0.15 to 0.25 s delay before the first grab and between grabs.
				mCnt = 0.15f + Random.value * 0.1f;
				mIsBirdIdle = false;
				GrumpyGreenBird.GetComponent<Animation>().CrossFade("win", 0.2f);
				Sfx.StopSfx(mBonusLoopSfxHandler);
				Sfx.PlaySfx("Win5");
			}
			break;

		case State.Grab:
			mCnt -= Time.deltaTime;
			if (mCnt <= 0)
			{
				mCnt = 0.15f + Random.value * 0.1f;
				// Once no waiting nut is left, the end popup follows after 2 s.
				if (!GrabOne())
				{
					mState = State.ShowEndDialog;
					mCnt = 0;
					Sfx.PlaySfx("BigWin");
				}
			}
			break;

		case State.ShowEndDialog:
			mCnt += Time.deltaTime;
			if (mCnt >= 2)
			{
				mDialogOn = true;
				mState = State.EndDialog;
				string str = Nut.GetRewardString(mSelectedRewardDesc.mValue);
				str = "" + mSelectedRewardDesc.mValue;

				InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonMiniGameEnd, str, gameObject);

				mBottomMiniGameGui.EndMiniGame();
				Sfx.StopSfx(mBonusLoopSfxHandler);

				// Starts the zoom out; the state machine resumes only after it ends.
				mCanvasScaleTime = 1;
				mCanvasScaleUp = false;
			}
			break;

		case State.EndDialog:
			if (!mDialogOn)
			{
				mState = State.EndAnim;
				mCnt = 0;
			}
			break;

		case State.EndAnim:
			mCnt += Time.deltaTime;
			if (mCnt >= 0.2f)
			{
				mState = State.End;
			}
			break;

		case State.End:
			// Waits for the zoom out to finish before leaving the mini-game, then idles in NOP.
			if (mCanvasScaleTime <= 0)
			{
				AmazoniaGame.EndNutCracker();

				mState = State.NOP;
			}
			break;
		}
	}

	/// <summary>
	/// Popup callback; aId is ignored, and any close releases whichever dialog is waiting.
	/// </summary>
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}

	public int GetAward()
	{
		// Post-increment returns the current entry and advances to the next.
		return mAward[mAwardNdx++];
	}

	void Init()
	{
        // The bottom HUD is added under the UIRoot that holds BottomGui.
        UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject);
        mBottomMiniGameGui = MyTools.AddChildPrefab(uiRoot.gameObject, "Prefabs/BottomMiniGameGuiPrefab").GetComponent<BottomMiniGameGui>();

		mBottomMiniGameGui.strBgSpriteName = "foot";
		mBottomMiniGameGui.strMiniguiOpenSpriteName = new string[] { "bottomhud_mini_closed" };

		mBottomMiniGameGui.BonusHudInit(gameObject);

		mNut.Clear();

		mAward = DGame.mInstance.GetBonusArray();
		mAwardNdx = 0;

		int i;

		// Index i is both the nut's id and its MeshPress id, so MeshPressed(aId) indexes mNut
		// directly.
		for (i = 0; i < NutPos.Count; ++i)
		{
			GameObject nut = MyTools.AddChildPrefab(Root, "Prefabs/NutPrefab");
			nut.transform.position = NutPos[i].transform.position;
			Nut nutScript = nut.GetComponent<Nut>();
			nutScript.Init(this, i, MyCamera);
			mNut.Add(nutScript);

			MeshPress meshPress = nut.GetComponent<MeshPress>();
			meshPress.Id = i;
			meshPress.Receiver = gameObject;
			meshPress.CameraObj = MyCamera;
		}

		mCamTime = 0;
		SetCamera(mCamTime);

		mState = State.StartAnim;
		mSelectedRewardDesc = null;
		mCnt = 0;

		if (Canvas != null)
		{
			mCanvasFullScale = Canvas.transform.localScale;
			// A tiny positive scale time starts the zoom-in on the next Update, growing the canvas
			// from 0.001 in x and y.
			mCanvasStartScale = new Vector3(0.001f, 0.001f, mCanvasFullScale.z);
			mCanvasScaleTime = 0.00001f;
			mCanvasScaleUp = true;
		}

		mCameraBasePos = DGame.GetMyMainCamera().transform.position;
		mCameraNearPos = mCameraBasePos;

		// The 16:9 ratio divided by the screen ratio is floored at 1, so only narrower screens
		// push the near position further. For 4:3, 1.778 / 1.333 gives 1.333, which becomes 1 +
		// 0.333 × 2.1 = 1.7, moving x by 1.36.
		float aspectFactor = (16f / 9f) / ((float)Screen.width / (float)Screen.height);
		if (aspectFactor < 1)
			aspectFactor = 1;

		aspectFactor = 1 + (aspectFactor - 1) * 2.1f;

		mCameraNearPos.x += 0.8f * aspectFactor;
		mCameraNearPos.y += 0.125f * aspectFactor;
		mCameraNearPos.z += 1.3f * aspectFactor;

		mIsBirdIdle = true;

		mActBirdAnim = Random.Range(0, mBirdIdleAnimName.Length);
		mBirdTime = 0;
		mBirdTimeEnd = GrumpyGreenBird.GetComponent<Animation>()[mBirdIdleAnimName[mActBirdAnim]].length;
		GrumpyGreenBird.GetComponent<Animation>().Play(mBirdIdleAnimName[mActBirdAnim]);

		// Set before the popup opens, so StartDialog waits for PopUpEnd.
		mDialogOn = true;

		InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonMiniGameStart, "", gameObject);
	}

	void Cleanup()
	{
		// Removes the nuts spawned under Root and whatever was added under NGUIRoot.
		mNut.Clear();

		MyTools.DestroyChildren(Root);
		MyTools.DestroyChildren(NGUIRoot);
	}

	void SetCamera(float atime)
	{
		MyCamera.transform.position = Vector3.Lerp(CamPosStart.transform.position, CamPosEnd.transform.position, atime);
		MyCamera.transform.rotation = Quaternion.Slerp(CamPosStart.transform.rotation, CamPosEnd.transform.rotation, atime);
	}

	/// <summary>
	/// Picks a random waiting nut, marks it taken and sends a toucan for it. Returns false when no
	/// nut is still waiting.
	/// </summary>
	bool GrabOne()
	{
		List<Nut> nuts = new List<Nut>();
		for (int i = 0; i < mNut.Count; ++i)
		{
			if (mNut[i].mWaiting)
			{
				nuts.Add(mNut[i]);
			}
		}

		if (nuts.Count > 0)
		{
			int rnd = (int)((Random.value) * 100);
			Nut nut = nuts[rnd % nuts.Count];
			nut.mWaiting = false;
			NutGrab.Create(nut);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Ignored outside Play. After revealing a nut, it counts revealed nuts per reward value in
	/// mUserInt, and the first value reaching 3 wins. Revealed values 10, 20, 10, 10 select 10.
	/// </summary>
	public void MeshPressed(int aId)
	{
		if (mState != State.Play)
		{
			return;
		}

		mNut[aId].Play(NGUIRoot);

		List<RewardDesc> list = new List<RewardDesc>();

		for (int i = 0; i < mNut.Count; ++i)
		{
			if (!mNut[i].mWaiting)
			{
				bool found = false;
				for (int j = 0; j < list.Count; ++j)
				{
					if (list[j].mValue == mNut[i].mRewardValue)
					{
						found = true;
						list[j].mUserInt++;
						break;
					}
				}
				if (!found)
				{
					RewardDesc rewardDesc = new RewardDesc(mNut[i].mRewardValue);
					rewardDesc.mUserInt = 1;
					list.Add(rewardDesc);
				}
			}
		}

		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i].mUserInt >= 3)
			{
				mState = State.Done;
				mSelectedRewardDesc = list[i];
				mCnt = 0;
				break;
			}
		}
	}

	/// <summary>
	/// Fades revealed nuts that don't match the winning value; unrevealed nuts stay waiting for
	/// GrabOne.
	/// </summary>
	void FadeOut()
	{
		for (int i = 0; i < mNut.Count; ++i)
		{
			if (!mNut[i].mWaiting && (mSelectedRewardDesc.mValue != mNut[i].mRewardValue))
			{
				mNut[i].FadeOut();
			}
		}
	}


}
