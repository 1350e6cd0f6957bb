/*
 * Plays the big-win celebration. BigWinStart shows a popup with the win as an integer and starts
 * the rabbits' happy animation. Once PopUpEnd clears mDialogOn, Update plays particle effects by
 * big-win level, sends BigWinEnd to the receiver 0.5 s later, and 2.5 s after that stops the
 * effects and returns the rabbits to idle.
 */
using UnityEngine;
using System.Collections;

public class EasterBigWin : MonoBehaviour
{
    public static EasterBigWin mInstance;

	public GameObject[] mMasterRabbits;

	public ParticleSystem mCandyRain;
	public ParticleSystem mRabbitRain;
	public ParticleSystem mCandyRainKicsi;

	private BigWinState mState;
	private GameObject mReceiver;
    private float mBigWinCoin;
    private bool mDialogOn;
	private float mCnt;
	private enum BigWinState {NOP, StartDialog, PlayBig, EndBig};

    void OnDestroy()
    {
        mInstance = null;
    }

	void Start() 
	{
        mInstance = this;
	}

	public void SetRabbitsAppaer(bool aAppaer)
	{
		for (int i=0; i<mMasterRabbits.Length; i++)
		{
			mMasterRabbits[i].SetActive(aAppaer);
		}
	}

	public void BigWinStart(GameObject aReceiver, float aBigWinCoin)
	{
		mReceiver = aReceiver;
		mBigWinCoin = aBigWinCoin;

		StartCoroutine(MasterRabbitStartHappy());
		mDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.EasterBigWin, "" + (int)mBigWinCoin, this.gameObject, 1);

		mCnt = 0.0f;
		mState = BigWinState.StartDialog;
	}

	/// <summary>
	/// The rabbits switch to happy one after another, 0.1 s apart, starting 0.1 s after the call.
	/// </summary>
	private IEnumerator MasterRabbitStartHappy()
	{
		yield return new WaitForSeconds(0.1f);
		for (int i=0; i<mMasterRabbits.Length; i++)
		{
			mMasterRabbits[i].GetComponent<BgHumanAnimation>().SetAnimHappy(true, 0.0f);
			yield return new WaitForSeconds(0.1f);
		}
	}

	private IEnumerator MasterRabbitStopHappy()
	{
		yield return new WaitForSeconds(1.1f);
		for (int i=0; i<mMasterRabbits.Length; i++)
		{
			mMasterRabbits[i].GetComponent<BgHumanAnimation>().SetAnimIdle();
			yield return new WaitForSeconds(0.1f);
		}
	}

    public void PopUpEnd(int aId)
    {
        mDialogOn = false;
    }

    void Update()
    {
        switch (mState)
        {
            case BigWinState.StartDialog:
                if (mDialogOn == false)
                {
                    Sfx.PlaySfx("BigWin");
					// Level 1 plays only mCandyRainKicsi. Level 2 plays mCandyRain. Level 3 or
					// higher plays mCandyRain and mRabbitRain together.
					if(DGame.mInstance.GetBigWinLevel() == 1)
					{
						mCandyRainKicsi.Play();
					}

					if(DGame.mInstance.GetBigWinLevel() > 1)
					{
						mCandyRain.Play();
					}
					if(DGame.mInstance.GetBigWinLevel() > 2)
					{
						mRabbitRain.Play();
					}

                    mCnt = 0.0f;
                    mState = BigWinState.PlayBig;
                }
                break;
            case BigWinState.PlayBig:
                mCnt += Time.deltaTime;

                if (mCnt > 0.5f)
                {
                    // DontRequireReceiver means a receiver without a BigWinEnd method raises no
                    // error.
                    mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
                    mCnt = 0.0f;
                    mState = BigWinState.EndBig;
                }
                break;
            case BigWinState.EndBig:
                mCnt += Time.deltaTime;
                if (mCnt > 2.5f)
                {
					mCandyRain.Stop();
					mRabbitRain.Stop();
					mCandyRainKicsi.Stop();

					StartCoroutine(MasterRabbitStopHappy());

                    mState = BigWinState.NOP;
                    mCnt = 0.0f;
                }
                break;
        }
    }
}
