/*
 * Drives two effects. inGameTableStart and inGameTableStop scale a table background in and out and
 * toggle its particles; Update disables the background a while after stopping, using mFsTime with
 * -1 meaning idle. BigWinStart moves the camera to a fixed spot, opens the big win popup and sets
 * the state to PlayBig. Update then plays a happy animation, waits for PopUpEnd, tweens the camera
 * back and sends BigWinEnd to the receiver.
 */
using UnityEngine;

public class IrishBigWin : MonoBehaviour
{
	public static IrishBigWin mInstance = null;

	public GameObject inGameTableBg;
	public ParticleSystem inGameParticle1;
	public ParticleSystem inGameParticle2;

	Vector3 mCameraStartPos;
	Vector3 mCameraStartRot;

	Vector3 mCameraEndPos = new Vector3(-43.8f, -3.9f, -128.3f);
	Vector3 mCameraEndRot = new Vector3(14, -31, 0);
	float mTweenTime = 0.5f;

	float mFsTime = -1.0f;
	public void inGameTableStart()
	{
		mFsTime = -1;
		inGameParticle1.enableEmission = true;
		inGameParticle2.enableEmission = true;

		inGameTableBg.SetActive(true);
		inGameTableBg.gameObject.transform.localScale = Vector3.zero;

		float cValue = 0.24f;
		iTween.ScaleTo(inGameTableBg.gameObject, iTween.Hash("x", cValue, "y", cValue, "z", cValue,
			"time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
	}

	public void inGameTableStop()
	{
		// Counting from 0.1 up past 4.5 means Update disables the background about 4.4 s after
		// stopping, well after the 0.5 s shrink ends.
		mFsTime = 0.1f;
		inGameParticle1.enableEmission = false;
		inGameParticle2.enableEmission = false;

		float cValue = 0.001f;
		iTween.ScaleTo(inGameTableBg.gameObject, iTween.Hash("x", cValue, "y", cValue, "z", cValue,
			"time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	void Awake()
	{
		mInstance = this;

		inGameTableBg.gameObject.transform.localScale = Vector3.zero;
		inGameTableBg.SetActive(false);
		mFsTime = -1.0f;
	}

	enum BigWinState
	{
		NOP = 0,
		StartDialog,
		StartCameraBack,
		PlayBig,
		PlayBig2,
		EndBig
	};
	BigWinState mState;

	GameObject mReceiver;

	float mBigWinCoin;
	bool mDialogOn;
	public void BigWinStart(GameObject aReceiver, float aBigWinCoin)
	{
		// Only the saved position is tweened back later, in StartCameraBack.
		mCameraStartPos = DGame.GetMyMainCamera().transform.localPosition;
		mCameraStartRot = DGame.GetMyMainCamera().transform.localEulerAngles;

		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;

		//move camera
		IrishGame.mInstance.mKobold.GetComponent<BgHumanIrishAnimation>().SetChangePosition(0, true);
		iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash("x", mCameraEndPos.x, "y", mCameraEndPos.y, "z", mCameraEndPos.z,
			"time", mTweenTime, "easetype", iTween.EaseType.linear, "islocal", true));

		mDialogOn = true;
		// The coin amount is truncated for the popup text, so 1234.9 shows "1234".
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.IrishBigWin, "" + (int)mBigWinCoin, gameObject, 1);

		mCnt = 0;
		// The machine starts at PlayBig: the happy animation plays after 1 s, and StartDialog
		// comes 2 s later. If the popup has already closed by then, StartDialog passes on the next
		// frame.
		mState = BigWinState.PlayBig;
	}
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	float mCnt;
	void Update()
	{
		if (mFsTime >= 0)
		{
			mFsTime += Time.deltaTime;

			if (mFsTime > 4.5f)
			{
				mFsTime = -1;
				inGameTableBg.SetActive(false);
			}
		}

		switch (mState)
		{
			case BigWinState.PlayBig:
				mCnt += Time.deltaTime;
				if (mCnt > 1.0f)
				{
					IrishGame.mInstance.mKobold.GetComponent<BgHumanIrishAnimation>().SetAnimHappy(true, 0.0f, -1, 1.4f, false);

					mState = BigWinState.PlayBig2;
					mCnt = 0;
				}

				break;
			case BigWinState.PlayBig2:
				mCnt += Time.deltaTime;
				if (mCnt > 2.0f)
				{
					mState = BigWinState.StartDialog;
					mCnt = 0;
				}

				break;
			case BigWinState.StartDialog:
				if (!mDialogOn)
				{
					mState = BigWinState.StartCameraBack;
					mCnt = 0;
				}

				break;
			case BigWinState.StartCameraBack:
				mCnt += Time.deltaTime;
				if (mCnt > 0.5f)
				{
					//back camera
					iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash("x", mCameraStartPos.x, "y", mCameraStartPos.y, "z", mCameraStartPos.z,
						"time", mTweenTime, "easetype", iTween.EaseType.linear, "islocal", true));

					mState = BigWinState.EndBig;
					mCnt = 0;
				}

				break;
			case BigWinState.EndBig:
				mCnt += Time.deltaTime;
				if (mCnt > 0.5f)
				{
					// With DontRequireReceiver, a receiver that has no BigWinEnd method raises no
					// error.
					mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
					mState = BigWinState.NOP;
					mCnt = 0;
				}

				break;
		}
	}
}
