/*
 * Runs the big-win celebration in the cats scene. BigWinStart records the camera pose, shows the
 * win popup and starts the state machine. Update moves the camera in, and once PopUpEnd reports
 * the popup closed it makes every cat happy and plays particles and sounds. After 3 s, or earlier
 * if mIsAnimationNeedEnd is set, it moves the camera back and then sends "BigWinEnd" to the
 * receiver. mInstance is set in Start and cleared in OnDestroy, so the static KonfettiInOut works
 * only while an instance exists.
 */
using UnityEngine;
using System.Collections;

public class CatBigWin : MonoBehaviour {
	public static CatBigWin mInstance;

	public GameObject	TabbyCat;
	public GameObject	CatLustre;
	public GameObject	tuzijatekGenerator;

	private Vector3 mCamStartPos, mCamEndPos;
	private float	mCnt;
	private BigWinState mState;
	enum BigWinState {
		NOP = 0,
		StartDialog = 1,
		StartCamera = 2,
		PlayBig = 3,
		EndBig = 4,
	}


	private GameObject mReceiver;
	private float mBigWinCoin;
	private bool mDialogOn;

	/// <summary>
	/// Can be set from outside to end the PlayBig hold before its 3 s run out.
	/// </summary>
	public bool mIsAnimationNeedEnd; // NEW CAT animation

	public GameObject konfettiGeneralo;
	public static void KonfettiInOut(bool b) {
		mInstance.konfettiGeneralo.SetActive(b);
	}

	void OnDestroy() {
		mInstance = null;
	}

	/// <summary>
	/// The close-up pose is the camera's local position at startup with z forced to -27. Only its y
	/// and z are used by the tween.
	/// </summary>
	void Start () {
		mInstance = this;
		Vector3 pos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		pos.z = -27f;
		mCamEndPos = pos;
		KonfettiInOut(false);
	}

	/// <summary>
	/// mCamStartPos is taken at each start, so the camera returns to wherever it was when the win
	/// began.
	/// </summary>
	public void BigWinStart(GameObject aReceiver, float aBigWinCoin) {
		mIsAnimationNeedEnd = false;
		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;
		mCamStartPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;

		TabbyCat.GetComponent<Animation>().Play("idle_1");

		mDialogOn = true;
		// The popup calls PopUpEnd on this object when it closes, which clears mDialogOn.
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.CatBigWin, "" + (int)mBigWinCoin, this.gameObject, 1);
		mCnt = 0;
		mState = BigWinState.StartCamera;
	}

	public void PopUpEnd(int aId) {
		mDialogOn = false;
	}

	IEnumerator BigParticleStart () {
		yield return new WaitForSeconds(1);
		for (int i = 0; i < AnimationBg.mInstance.elementsCat.Length; i++) { 
			// aAllways 2 makes every cat react with its default win length and skips the symbol
			// check, so the null list is never read.
			CatAnimation.HappyAnimStart(AnimationBg.mInstance.elementsCat[i], null, 0, 2);
		}
		yield return new WaitForSeconds(0.5f);
		GameObject goP = MyTools.AddChildPrefab(DGame.GetMyMainCamera().gameObject, "BigwinParticles", -1 , true);
		goP.transform.localPosition = new Vector3(0f, 0f, 2);
		goP.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		goP.transform.localScale = Vector3.one;
		Sfx.PlaySfx("Puff3");
		yield return new WaitForSeconds(0.2f);
		Sfx.PlaySfx("Celebration");

	}
		
		
	void Update () {
		switch (mState) {
		case BigWinState.StartDialog:
			if (mDialogOn == false) {
				mCnt += Time.deltaTime;
				if (mCnt > 0.2f) {
					mState = BigWinState.StartCamera;
					mCnt = 0;
				}
			}
			break;
		case BigWinState.StartCamera:
			mCnt += Time.deltaTime;
			// The tween toward the close-up pose is reissued every frame until the popup is
			// closed.
			iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash("y", mInstance.mCamEndPos.y, "z", mInstance.mCamEndPos.z, "time", 1f , "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			if (mDialogOn == false) {
				StartCoroutine(BigParticleStart());
				BottomGui.SetWholeScreenButton(true);
				mCnt = 0;
				mState = BigWinState.PlayBig;
			}
			break;
		case BigWinState.PlayBig:
			mCnt += Time.deltaTime;
			if (mCnt > 3f || mIsAnimationNeedEnd) {
				iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash("y", mCamStartPos.y, "z", mCamStartPos.z, "time", 0.9f , "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				mCnt = 0;
				mState = BigWinState.EndBig;
			}
			break;
		case BigWinState.EndBig:
			mCnt += Time.deltaTime;
			// Waits 0.9 s, the length of the return tween, before telling the receiver the
			// celebration is over.
			if (mCnt > 0.9f) {
				mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
				mCnt = 0;
				mState = BigWinState.NOP;
			}
			break;
		}
	}

}
