/*
 * Runs a double-or-nothing chest bonus game. Start finds the named parts of each chest and
 * attaches a ColliderClicked that reports the chest index back here. MiniGamePreInit loads the
 * award array and resets the chests, and MiniGameInit sets the stake and game id and starts the
 * state machine. Update opens the start popup and builds the bottom HUD, then waits in Play for a
 * pick. ColliderClicked sends the stake to the server and waits; DoubleOrNothingResponse opens the
 * lid and either updates the stake and resumes play or zeroes it and ends the round. A round also
 * ends after five picks or on cancel, followed by the end popup, camera return and cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragonBonusGame : MonoBehaviour {
	/// <summary>
	/// Run order is StartCamera, StartDialog, Play, then WaitResponse and Play per pick, then
	/// PlayDone, ShowEndDialog, EndDialog, EndCamera, End and back to NOP.
	/// </summary>
	private enum BonusGameState { 
		NOP,
		StartCamera,
		StartDialog,
		PlayStart,
		Play,
		WaitResponse,
		PlayDone,
		ShowEndDialog,
		EndDialog,
		EndCamera,
		End,
	}
    public static DragonBonusGame mInstance = null;
    private BottomMiniGameGui mBottomMiniGameGui;
	public GameObject mMiniGameBackground;
    public GameObject[] mChestAll;
    /// <summary>
    /// Start rebuilds these from mChestAll, replacing any inspector values. Index i refers to the
    /// same chest in all four arrays.
    /// </summary>
    public GameObject[] mChest;
    public GameObject[] mChestTeto;
    public GameObject[] mChestTreasure;
    public Material mDragonGold;
    /// <summary>
    /// Delay before the end popup in ShowEndDialog. OnCLickCancel presets mCnt past it.
    /// </summary>
    private float mAnimEndTime = 1.0f;
    public GameObject myCamera;
    public GameObject NGUIRoot;
    public GameObject[] mEggsPos;

    private int mDragonGameId;
    private BonusGameState mState;
    /// <summary>
    /// Filled by DGame.GetBonusArray: element 0 seeds the stake, and element 1 is the game id on
    /// the server path.
    /// </summary>
    private int[] mAward;
    private int mActAwardValue;
    /// <summary>
    /// Resolved picks so far. It is also the HUD label slot for the current pick.
    /// </summary>
    private int mActAwardCount;
    private bool mIsDouble;
    private float mCnt;
    private bool mDialogOn = false;
    private float mTimeEnd = 0.0f;

    /// <summary>
    /// Stake used with the local server. Values below 1 fall back to 4200.
    /// </summary>
    public int mLocalBaseValue = 0;
    /// <summary>
    /// Current stake, sent with each pick and shown in the end popup. Zero or less means the round
    /// was lost.
    /// </summary>
    private int mBaseValue = 0;
    private int mMeshPressedId;

    void OnDestroy() {
        mInstance = null;
    }

    void Start()
    {
        mInstance = this;
        mState = BonusGameState.NOP;

        mChest = new GameObject[mChestAll.Length];
        mChestTeto = new GameObject[mChestAll.Length];
        mChestTreasure = new GameObject[mChestAll.Length];

        for (int i = 0; i < mChestAll.Length; i++)
        {
            mChest[i] = MyTools.FindObjectReq(mChestAll[i], "wood2");
            mChestTeto[i] = MyTools.FindObjectReq(mChestAll[i], "Object001");
            mChestTreasure[i] = MyTools.FindObjectReq(mChestAll[i], "coins");

            // Clicks on the chest's named child come back to ColliderClicked carrying index i.
            ColliderClicked cc = mChest[i].AddComponent<ColliderClicked>();
            cc.Id = i;
            cc.Receiver = this.gameObject;
        }

		mMiniGameBackground.SetActive(false);
    }
    public void MiniGamePreInit()
    {
        mAward = DGame.mInstance.GetBonusArray();

		mMiniGameBackground.SetActive(true);

        // The loop count is fixed at five, so mChestAll needs at least five entries, each with a
        // CameraShake component.
        for ( int i = 0 ; i < 5 ; i++ ) 
        {
            if (mChest[i] != null) mChest[i].GetComponent<Collider>().enabled = true;
            if (mChestTeto[i] != null)
                mChestTeto[i].transform.localEulerAngles = new Vector3(-90,0,0);

            if (mChestTreasure[i] != null) mChestTreasure[i].SetActive(false);
            mChestAll[i].gameObject.GetComponent<CameraShake>().enabled = false;
        }
    }

    public void MiniGameInit()
    {
        mActAwardCount = 0;
        mActAwardValue = 0;
        mIsDouble = false;

        if (mAward != null && mAward.Length > 0)
            mBaseValue = mAward[0];        

        // With the local server, the id becomes 0 and the stake becomes mLocalBaseValue; for
        // example, 0 becomes 4200.
        if (DGame.IsLocalServer())
        {
            mDragonGameId = 0;
            mBaseValue = mLocalBaseValue;
            if (mBaseValue < 1)
                mBaseValue = 4200;
        }
        else
        {
            // The server path needs mAward to have at least two elements.
            mDragonGameId = mAward[1];
        }
        Debug.Log(" > > > Dragon MiniGameInit: " + mBaseValue + " ,Id: " + mDragonGameId);

        mCnt = 0.0f;
        mState = BonusGameState.StartCamera;
    }

    public void MiniGameEnd()
    {

    }

    public void ColliderClicked(int aId)
    {
        // Only one pick can be in flight: clicks in WaitResponse or any state other than Play are
        // dropped.
        if (mState != BonusGameState.Play)
            return;

        if (mChest[aId] != null)
        {
            mChestAll[aId].gameObject.GetComponent<CameraShake>().enabled = true;
            // Disabling the collider keeps the same chest from being picked twice in a round.
            // MiniGamePreInit enables it again.
            mChest[aId].GetComponent<Collider>().enabled = false;
        }       
        // The stake is the current base value. Cancel stays disabled until a winning response
        // re-enables it.
        DGame.mInstance.mServer.StartDoubleOrNothing(new DoubleOrNothingResponse(DoubleOrNothingResponse), mBaseValue, mDragonGameId);
        mBottomMiniGameGui.btnCancel.enabled = false;
        mState = BonusGameState.WaitResponse;
        mMeshPressedId = aId;
    }
    
    void DoubleOrNothingResponse(int aWining)
    {
		// Captured before any change so the HUD can count up from the old value.
		int LastValue = mBaseValue;
        Debug.Log(" > > > Dragon DoubleOrNothingResponse : " + aWining);
        // A response arriving outside WaitResponse, such as the one to the cancel request, is
        // ignored.
        if (mState != BonusGameState.WaitResponse)
            return;

        if (mChestAll[mMeshPressedId] != null)
        {
            mChestAll[mMeshPressedId].gameObject.GetComponent<CameraShake>().enabled = false;
        }
        if (mChestTeto[mMeshPressedId] != null)
        {
            iTween.RotateTo(mChestTeto[mMeshPressedId], iTween.Hash("x", 233,"time",UnityEngine.Random.Range(0.4f, 1.0f),"easetype",iTween.EaseType.easeOutBounce,"islocal",true));
        }        

        if (aWining > 0)
        {
            // The local server adds the winnings, for example 4200 + 4200 = 8400. The server path
            // takes the response as the new total.
            if (DGame.IsLocalServer())
            {
                mBaseValue += aWining;
            }
            else
            {
                mBaseValue = aWining;
            }

            if (mChestTreasure[mMeshPressedId] != null)
            {
                mChestTreasure[mMeshPressedId].SetActive(true);
            }

            Sfx.PlaySfx("TreasureBox");
            // Uses the label slot of this pick, since mActAwardCount is incremented further down.
            mBottomMiniGameGui.SetLabel(mActAwardCount, -1, "2x", Color.black, 2, 0, 0.5f);
            mBottomMiniGameGui.StartCoroutine(mBottomMiniGameGui.SetWinLabelWin(LastValue,mBaseValue));
            mState = BonusGameState.Play;
            mBottomMiniGameGui.btnCancel.enabled = true;
        }
        else
        {
            // A zeroed stake selects the sorry popup in ShowEndDialog.
            mBaseValue = 0; 

            GameObject go = MyTools.AddChildPrefab(mChest[mMeshPressedId], "Bats/BatBurst2");
            go.transform.localPosition = Vector3.zero;

            StartCoroutine(NothingChest());

            Sfx.PlaySfx("Squeak");
            mBottomMiniGameGui.SetLabel(mActAwardCount, -1, "0", Color.black, 3, 0, 0.5f);
            mBottomMiniGameGui.StartCoroutine(mBottomMiniGameGui.SetWinLabelWin(LastValue,0));
            mState = BonusGameState.PlayDone;
            mBottomMiniGameGui.btnCancel.enabled = false;
        }        

        mActAwardCount++;
        // After the fifth resolved pick the round ends even on a win, replacing the Play state set
        // above.
        if (mActAwardCount > 4)
        {
            mState = BonusGameState.PlayDone;
            mBottomMiniGameGui.btnCancel.enabled = false;
        }

    }

    IEnumerator NothingChest()
    {
        yield return new WaitForSeconds(0.4f);
        // After 0.4 s, closes every other lid over 0.4 s with 0.1 s between chests. It hides all
        // coin piles, the picked one included.
        for (int i = 0; i < mChestTeto.Length; i++)
        {
            if (i != mMeshPressedId)
                iTween.RotateTo(mChestTeto[i], iTween.Hash("x", -90, "time", 0.4f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.1f);
            if (mChestTreasure[i] != null)
            {
                mChestTreasure[i].SetActive(false);
            }
        }
    }

    public void OnCLickCancel()
    {
        // A value of -1 asks the server to end the game. Its response arrives outside WaitResponse
        // and is dropped.
        DGame.mInstance.mServer.StartDoubleOrNothing(new DoubleOrNothingResponse(DoubleOrNothingResponse), -1, mDragonGameId);
        // 99 exceeds mAnimEndTime, so ShowEndDialog opens its popup on the next frame without the
        // usual delay.
        mCnt = 99f;
        mState = BonusGameState.ShowEndDialog;
        mBottomMiniGameGui.btnCancel.enabled=false;
    }

    IEnumerator ShowAllRemainBottomReward(int aCount)
    {
        yield return new WaitForSeconds(1.0f);

        // After a 1 s pause, fills HUD slots aCount to 11 from mAward every 0.3 s, so mAward needs
        // at least 12 elements.
        for (int i = aCount; i < 12; i++)
        {
            yield return new WaitForSeconds(0.3f);
            mBottomMiniGameGui.SetLabel(i, mAward[i], string.Empty, Color.black, 3, 0, 0f);
        }
    }
    
    string GetRewardString(int aRewardValue)
    {
        string RewardString = aRewardValue.ToString("#,#");
        return RewardString;
    }

    // Update is called once per frame
	void Update () {
        switch (mState)
        {
            case BonusGameState.StartCamera:
                mCnt += Time.deltaTime;
                if (mCnt > 0.5f)
                {
                    mDialogOn = true;
                    // The start popup receives this object, and StartDialog waits until PopUpEnd
                    // clears mDialogOn.
                    InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonMiniGameStart, "" + mBaseValue, gameObject, 1);
                    Sfx.PlaySfx("StartMiniGame");
                    UIRoot uir = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject);
                    // The HUD prefab is added under the UIRoot found above BottomGui. Cancel stays
                    // off until the start popup closes.
                    mBottomMiniGameGui = MyTools.AddChildPrefab(uir.gameObject, "Prefabs/BottomMiniGameGuiPrefab").GetComponent<BottomMiniGameGui>();
					
                    mBottomMiniGameGui.strBgSpriteName = "foot";
                    mBottomMiniGameGui.strSprWinName = "counter";
					
                    mBottomMiniGameGui.labWin.text = GetRewardString(mBaseValue);
                    mBottomMiniGameGui.labWinBig.text = GetRewardString(mBaseValue);
					mBottomMiniGameGui.strMiniguiOpenSpriteName=new string[]{"closed","base_button","2x_button","end_button"};
                    mBottomMiniGameGui.BonusHudInitDragon(this.gameObject);
                    mBottomMiniGameGui.btnCancel.enabled = false;
                    mCnt = 0.0f;
                    mState = BonusGameState.StartDialog;
                }            
                break;
            case BonusGameState.StartDialog:
                if (!mDialogOn)
                {
                    mBottomMiniGameGui.labWinBig.gameObject.SetActive(true);                    
                    mBottomMiniGameGui.btnCancel.enabled = true;
                    mCnt = 0.0f;
                    mState = BonusGameState.Play;
                }            
                break;
            case BonusGameState.Play:
                break;
            case BonusGameState.PlayDone:
                mCnt += Time.deltaTime;
                if (mCnt > 0.5f)
                {
                    mCnt = 0.0f;
                    mState = BonusGameState.ShowEndDialog;
                }
                break;

            case BonusGameState.ShowEndDialog:
                mCnt += Time.deltaTime;
                if (mCnt > mAnimEndTime)
                {
                    mDialogOn = true;
                    mBottomMiniGameGui.labWinBig.gameObject.SetActive(false);
                    // A stake of zero or less gets the sorry popup and clears pending bank
                    // updates. Otherwise the end popup shows the final value.
                    if (mBaseValue <= 0)
                    {
                        InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonMiniGameSorry, string.Empty, gameObject, 1);
                        DGame.mInstance.mServer.ClearBankupdates();
                    }
                    else
                    {
                        InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonMiniGameEnd, string.Empty + mBaseValue, gameObject, 1);
                    }
                    
                    Sfx.PlaySfx("StopMiniGame");
                    mCnt = 0.0f;
                    mState = BonusGameState.EndDialog;
                }
                break;
            case BonusGameState.EndDialog:

                if (!mDialogOn)
                {					
					mBottomMiniGameGui.EndMiniGame();
					mCnt = 0.0f;
					mState = BonusGameState.EndCamera;
                }
                break;

            case BonusGameState.EndCamera:
                mCnt += Time.deltaTime;
                if (mCnt > 0.5f) {
                    // 0.5 s after the HUD ends, the camera returns and the free-spin end runs. End
                    // hides the background 2 s later.
                    DragonGame.mInstance.MiniGameEndAndCameraStartBack(-1);
                    DragonFreeSpin.mInstance.FreeSpinEnd(false);
                    mCnt = 0.0f;
                    mState = BonusGameState.End;
                }
                break;
            case BonusGameState.End:
                mCnt += Time.deltaTime;
                if (mCnt > 2.0f)
                {
                    mMiniGameBackground.SetActive(false);
                    DragonGame.mInstance.SplineMoverAtHome();
                    mCnt = 0.0f;
                    mState = BonusGameState.NOP;
                }
                break;
        }

	}
    public void PopUpEnd(int aId)
    {
        // Clears the flag that StartDialog and EndDialog poll. aId is not used.
        mDialogOn = false;
    }
}
