/*
 * Runs the cocktail-scene big win. BigWinStart lifts the game space 20 units and shows the win
 * popup. After PopUpEnd and 0.2 s, the candles light and the bar stools spin. After 4 s the space
 * moves back, and 1.5 s later the candles go out and "BigWinEnd" is sent to the receiver.
 * mInstance is set in Start and cleared in OnDestroy, so DrinkGeneratorInOut works only while an
 * instance exists.
 */
using UnityEngine;

public class CoctailBigWin : MonoBehaviour {
	public static CoctailBigWin mInstance;
	public GameObject[]	goBarStools;
	public GameObject[]	goRomaiGyertya;
	public GameObject	goDrinkGenerator;
	public GameObject	mGameSpace;
	private Vector3 mGameSpaceStartPos;

	private BigWinState mState;
	enum BigWinState {
		NOP = 0,
		StartDialog = 1,
		StartCamera = 2,
		PlayBig = 3,
		PlayBig2 = 4,
		EndBig = 5,
	}


	private GameObject mReceiver;
	private float mBigWinCoin;
	private bool mDialogOn;
	private float	mCnt;

	void OnDestroy() {
		mInstance = null;
	}

	void Start () {
		mInstance = this;
	}

	public static void DrinkGeneratorInOut(bool b) {
		mInstance.goDrinkGenerator.SetActive(b);
	}



	public void BigWinStart(GameObject aReceiver, float aBigWinCoin) {
		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;

		// The current position is saved at each start, and PlayBig2 returns the space there.
		mGameSpaceStartPos = mGameSpace.transform.localPosition;
		iTween.MoveTo(mGameSpace.gameObject, iTween.Hash("y", mGameSpaceStartPos.y + 20, "time", 0.5f , "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

		mDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.CoctailBigWin, "" + (int)mBigWinCoin, this.gameObject, 1);
		mCnt = 0;
		mState = BigWinState.StartDialog;
	}

	public void PopUpEnd(int aId) {
		mDialogOn = false;
	}

	void Update () {
		switch (mState) {
		case BigWinState.StartDialog:
			if (mDialogOn == false) {
				mCnt = 0;
				mState = BigWinState.PlayBig;
			}
			break;
		case BigWinState.PlayBig:
			mCnt += Time.deltaTime;
			if (mCnt > 0.2f) {
				Sfx.PlaySfx("Firework_candle");
				for (int i = 0; i < goRomaiGyertya.Length; i++) {
					goRomaiGyertya[i].SetActive(true);
				}
				for (int i = 0; i < goBarStools.Length; i++) {
					// Stool index 3 turns exactly 6 full circles (2160°) in 6 s. The others turn a
					// random 1200–2600° over 5–6.5 s, each starting 0.2 s after the previous one.
					if (i == 3) iTween.RotateAdd(goBarStools[i], iTween.Hash("amount", new Vector3(0f, 360 * 6, 0f), "time", 6f , "easetype", iTween.EaseType.easeInOutSine, "islocal",true, "delay", 0));
					else iTween.RotateAdd(goBarStools[i], iTween.Hash("amount", new Vector3(0f, UnityEngine.Random.Range(1200, 2600), 0f), "time", UnityEngine.Random.Range(5f, 6.5f) , "easetype", iTween.EaseType.easeInOutSine, "islocal",true, "delay", i * 0.2f));
				}
				mCnt = 0;
				mState = BigWinState.PlayBig2;
			}
			break;
		case BigWinState.PlayBig2:
			mCnt += Time.deltaTime;
			if (mCnt > 4f) {
				iTween.MoveTo(mInstance.mGameSpace.gameObject, iTween.Hash("y", mGameSpaceStartPos.y, "time", 0.5f , "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				mCnt = 0;
				mState = BigWinState.EndBig;
			}
			break;
		case BigWinState.EndBig:
			mCnt += Time.deltaTime;
			// The 1.5 s wait covers the 0.5 s move back before the candles are switched off.
			if (mCnt > 1.5f) {
				for (int i = 0; i < goRomaiGyertya.Length; i++) {
					goRomaiGyertya[i].SetActive(false);
				}

				mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
				mCnt = 0;
				mState = BigWinState.NOP;
			}
			break;
		}
	}
}
