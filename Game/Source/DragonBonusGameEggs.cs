/*
 * Runs a twelve-egg pick bonus game as a timed state machine in Update. MiniGamePreInit must come
 * first: it fetches the award array and places the eggs. MiniGameInit then resets the tallies and
 * starts the sequence: a start dialog, the picking phase, an end dialog with the total, and the
 * camera return. Each egg reports a pick through MeshPressed, which reveals the next award in pick
 * order. PopUpEnd clears mDialogOn, and that flag is what the two dialog states wait on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragonBonusGameEggs : MonoBehaviour 
{
	public static DragonBonusGameEggs mInstance;
	private BottomMiniGameGui mBottomMiniGameGui;
	public GameObject mMiniGameBackground;
	public Material mDragonGold;
	public GameObject myCamera;
	public GameObject NGUIRoot;
	/// <summary>
	/// Needs at least twelve entries. Egg i copies the world position, rotation and local scale of
	/// the marker with the same index.
	/// </summary>
	public GameObject[] mEggsPos;
	private int mMeshPressedId;
	private BonusGameState mState = BonusGameState.NOP;
	public List<DragonBonusEgg> mEgg = new List<DragonBonusEgg>();
    private float mCnt;
    private bool mDialogOn;
    private enum BonusGameState 
	{
		NOP,
		StartCamera, StartDialog, 
		PlayBonus, PlayWait, PlayDone,
		ShowEndDialog, EndDialog, 
		EndCamera, EndBonus,
	};
	/// <summary>
	/// Awards are read in pick order through mActAwardCount, not by which egg was pressed. A
	/// negative value sets the double flag, zero ends the game, and a positive value adds to the
	/// total.
	/// </summary>
	private int[] mAward;
	private int mActAwardValue;
	private int mActAwardCount;
	private bool mIsDouble;

	void OnDestroy() 
	{
		mInstance = null;
	}

	void Start() 
	{
		mInstance = this;
		mState = BonusGameState.NOP;
		if(mMiniGameBackground != null)
		{
			mMiniGameBackground.SetActive(false);
		}
	}

    public void MiniGameEnd()
    {
        for (int i = 0; i < mEgg.Count; i++) Destroy(mEgg[i].gameObject);
    }

	public void MiniGamePreInit() 
	{
		mAward = DGame.mInstance.GetBonusArray();

		if(mMiniGameBackground != null)
		{
			mMiniGameBackground.SetActive(true);
		}

		mEgg.Clear();
		int tEggCount = 12;
		for (int i=0; i<tEggCount; i++)
		{
			GameObject go = MyTools.AddChildPrefab(this.gameObject, "Bonusgame/BonusDragonEgg_Prefab2");
			go.transform.position = mEggsPos[i].transform.position;
			go.transform.rotation = mEggsPos[i].transform.rotation;
			go.transform.localScale = mEggsPos[i].transform.localScale;

			DragonBonusEgg tEgg = go.GetComponent<DragonBonusEgg>();
			tEgg.Init(this, i, myCamera);
			mEgg.Add(tEgg);
		}
	}

	public void MiniGameInit() 
	{
		mActAwardCount = 0;
		mActAwardValue = 0;
		mIsDouble = false;
		
		// Csak local-ban:
        if (DGame.IsLocalServer())
		{
			// Overwriting by index needs an award array of at least twelve entries. With these
			// values, the first pick adds 50 and the second pick hits 0, so the game ends with a
			// total of 50.
			mAward[0] = 50;	
			mAward[1] = 0;
			mAward[2] = 70;
			mAward[3] = -70;
			mAward[4] = 100;
			mAward[5] = 250;
			mAward[6] = 400;
			mAward[7] = 0;
			mAward[8] = 30;
			mAward[9] = 200;
			mAward[10] = 440;
			mAward[11] = 44;
		}

        mCnt = 0.0f;
        // Until this state is set, mState stays NOP, so MeshPressed ignores every press.
        mState = BonusGameState.StartCamera;
	}

    public void MeshPressed(int aId)
    {
		// Picks are accepted only in PlayBonus. Switching to PlayWait locks out further picks for
		// about 0.1 s, and turning off the collider stops the same egg from being picked twice.
		if(mState != BonusGameState.PlayBonus) return;
        
		mCnt = 0.0f;
		mState = BonusGameState.PlayWait;
		mEgg[aId].gameObject.GetComponent<Collider>().enabled = false;

		int tnActAwardCount = mActAwardCount;
		// A negative award only raises the double flag. Nothing is added to the total and no
		// bottom label is set.
		if(mAward[mActAwardCount] < 0) // 2.0 XButton
		{
			mIsDouble = true;
			mEgg[aId].Play(NGUIRoot, mAward[mActAwardCount] );
		}
		else if(mAward[mActAwardCount] == 0) // LOSE
        {
			mEgg[aId].Play(NGUIRoot, mAward[mActAwardCount] );
			// The lose slot gets the End label, and the remaining slots are revealed from the next
			// index. Going to PlayDone instead of PlayWait means picking never resumes.
			mBottomMiniGameGui.SetLabel(tnActAwardCount, -1, "End", Color.black, 3);
			StartCoroutine( ShowAllRemainBottomReward(mActAwardCount + 1) );

            mCnt = 0.0f;
            mState = BonusGameState.PlayDone;
        }
        else
        {
			// Only positive awards add to mActAwardValue and get a value label at their pick slot.
			mActAwardValue += mAward[mActAwardCount];
			mEgg[aId].Play(NGUIRoot, mAward[mActAwardCount] );
			mBottomMiniGameGui.SetLabel(tnActAwardCount, mAward[mActAwardCount], "", Color.black, 1);
        }

		mActAwardCount++;
    }

	/// <summary>
	/// Waits 1 s, then reveals one label every 0.3 s for indices aCount to 11, showing 2x for any
	/// non-positive award. Losing on the second pick gives aCount 2: ten labels, the last about 4 s
	/// after the loss. It stops early if the bottom GUI is gone.
	/// </summary>
	private IEnumerator ShowAllRemainBottomReward(int aCount)
	{
		yield return new WaitForSeconds (1.0f);

		for (int i=aCount; i<12; i++)
		{
			yield return new WaitForSeconds (0.3f);
			if(mBottomMiniGameGui == null) break;

			int iLabel = i;
			if (mAward[i] <= 0) mBottomMiniGameGui.SetLabel(iLabel, -1, "2x", Color.black, 3, 0, 0.0f);
			else mBottomMiniGameGui.SetLabel(iLabel, mAward[i], "", Color.black, 3, 0, 0.0f);
		}
	}

    /// <summary>
    /// Clearing the flag releases whichever of StartDialog or EndDialog is waiting.
    /// </summary>
    public void PopUpEnd(int aId)
    {
        mDialogOn = false;
    }

    void Update()
    {
        switch (mState)
        {
            case BonusGameState.StartCamera:
                mCnt += Time.deltaTime;
                if (mCnt > 0.5f)
                {
                    mDialogOn = true;
                    InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonMiniGameStartEggs, "", this.gameObject, 1);
                    Sfx.PlaySfx("StartMiniGame");

					// The bottom GUI is created here, under the UIRoot above BottomGui. It is
					// therefore null until the start dialog opens, which is before PlayBonus can
					// accept any pick.
					UIRoot tUIRoot = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject);
					mBottomMiniGameGui = MyTools.AddChildPrefab(tUIRoot.gameObject, "Prefabs/BottomMiniGameGuiPrefab").GetComponent<BottomMiniGameGui>();
					mBottomMiniGameGui.strBgSpriteName = "foot";
					mBottomMiniGameGui.strMiniguiOpenSpriteName = new string[]{"closed", "base_button", "2x_button", "end_button"};
					mBottomMiniGameGui.BonusHudInit(gameObject);

                    mCnt = 0.0f;
                    mState = BonusGameState.StartDialog;
                }
                break;
            case BonusGameState.StartDialog:
                if (mDialogOn == false)
                {
                    mCnt = 0.0f;
                    mState = BonusGameState.PlayBonus;
                }
                break;
			case BonusGameState.PlayBonus :
				break;
            case BonusGameState.PlayWait:
                mCnt += Time.deltaTime;
                if (mCnt > 0.1f)
                {
                    mCnt = 0.0f;
					mState = BonusGameState.PlayBonus;
                }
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
                if (mCnt > 1.0f)
                {
                    mDialogOn = true;
					if(mIsDouble) // 2.0 / X DUPLÁZÁS ?
					{
						// Doubling is applied once, to the whole total, however many negative
						// awards were picked. Picks of 50 and 100 plus one double give 300.
						mActAwardValue = mActAwardValue * 2;
					}

					// A total of 0 or less, for example when the first pick loses, is replaced by
					// the current stake value from BottomGui.
					if(mActAwardValue <= 0) // 0 // x volt -> visszatesszük a tétet ?
					{
						mActAwardValue = BottomGui.mInstance.GetStakeValue();
					}

					InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonMiniGameEndEggs, "" + mActAwardValue, this.gameObject, 1);
					Sfx.PlaySfx("StopMiniGame");

                    mCnt = 0.0f;
                    mState = BonusGameState.EndDialog;
                }
                break;
            case BonusGameState.EndDialog:
                if (mDialogOn == false)
                {
					mBottomMiniGameGui.EndMiniGame();

                    mCnt = 0.0f;
                    mState = BonusGameState.EndCamera;
                }
                break;
            case BonusGameState.EndCamera:
                mCnt += Time.deltaTime;
                if (mCnt > 0.5f)
                {
                    // After this, EndBonus waits 2 s before hiding the background and returning to
                    // NOP.
                    DragonGame.mInstance.MiniGameEndAndCameraStartBack(104);
                    mCnt = 0.0f;
                    mState = BonusGameState.EndBonus;
                }

                break;
            case BonusGameState.EndBonus:
                mCnt += Time.deltaTime;
                if (mCnt > 2.0f)
                {
					if(mMiniGameBackground != null) mMiniGameBackground.SetActive(false);

                    mCnt = 0.0f;
                    mState = BonusGameState.NOP;
                }
                break;
        }
	}
}
