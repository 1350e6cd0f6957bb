/*
 * Runs a chest-picking bonus round as a timed state machine in Update. Start caches each chest's
 * start position, lid position and its "coins" and "por particle" children. MiniGamePreInit then
 * sinks the chests, loads mAward from DGame and raises the chests one by one. MiniGameInit resets
 * the totals and starts the states, so Start, MiniGamePreInit and MiniGameInit must run in that
 * order. ColliderClicked takes the awards in click order: a positive award adds to the total, and
 * the first non-positive award ends play and reveals the other chests. The two popups block
 * progress until PopUpEnd clears mDialogOn.
 */
using UnityEngine;
using System.Collections;

public class  IrishBonusGameMan : MonoBehaviour
{
    public static IrishBonusGameMan mInstance;
    public GameObject mMiniGameBackground;
    public float mStartParticleDelay;
    public GameObject mChestParent;
    public GameObject [] mChestAll;
    public GameObject[] mChestTeto;
    public GameObject[] mChestStartParticle;
    public GameObject[] mChestTreasure;
    public GameObject[] mChestPorParticle;
    Vector3[] mStartChestPos;
    Vector3[] mStartTetoPos;
    bool[] mIsChestClick;
    BottomMiniGameGui mBottomMiniGameGui;
    /// <summary>
    /// Height in local units by which chests are sunk before they rise and when they are put away.
    /// </summary>
    float mChestY = 10;
    enum BonusGameState { NOP, StartCamera, StartDialog, PlayBonus, PlayDone, ShowEndDialog, EndDialog, EndBonus }
    BonusGameState mState;
    /// <summary>
    /// Award values, used in click order rather than by chest index.
    /// </summary>
    int[] mAward;
    int mActAwardValue;
    int mActAwardCount;
    /// <summary>
    /// Seconds spent in the current state; each timed state resets it to 0 when it is left.
    /// </summary>
    float mCnt;
    /// <summary>
    /// Set when a popup opens and cleared by PopUpEnd; StartDialog and EndDialog wait on it.
    /// </summary>
    bool mDialogOn;
    void  OnDestroy()
    {
        mInstance = null;
    }
    void  Start()
    {
        mInstance = this;
        mState = BonusGameState.NOP;
        // mChestTeto and mChestStartParticle are indexed by the chest index, so they need at least
        // as many entries as mChestAll.
        mStartChestPos = new Vector3[mChestAll.Length];
        mStartTetoPos = new Vector3[mChestTeto.Length];
        // Inspector contents of these two arrays are replaced by children found by name under each
        // chest.
        mChestTreasure = new GameObject[mChestAll.Length];
        mChestPorParticle = new GameObject[mChestAll.Length];
        for (int i = 0; i < mChestAll.Length; i++)
        {
            mStartChestPos[i] = mChestAll[i].transform.localPosition;
            mStartTetoPos[i] = mChestTeto[i].transform.localPosition;
            mChestTreasure[i] = MyTools.FindObjectReq(mChestAll[i], "coins");
            mChestPorParticle[i] = MyTools.FindObjectReq(mChestAll[i], "por particle");
        }
        if(mMiniGameBackground != null)
        {
            mMiniGameBackground.SetActive(false);
        }
    }
    public void MiniGameEnd()
    {
        if (mMiniGameBackground != null)
        {
            mMiniGameBackground.SetActive(false);
        }
    }
    public void  MiniGamePreInit ()
    {
        if (mMiniGameBackground != null)
        {
            mMiniGameBackground.SetActive(true);
        }
        // Click flags are rebuilt every round, so a new round starts with all chests unclicked.
        mIsChestClick = new bool[mChestAll.Length];
        for (int i = 0; i < mChestAll.Length; i++)
        {
            if (mChestAll[i] != null)
            {
                mChestAll[i].GetComponent<Collider>().enabled = true;
            }
            if(mChestTeto[i] != null)
            {
                // Lids 0 and 1 fly off when clicked, so their position and rotation are restored;
                // the other lids only flip, so only their rotation is reset.
                if(i == 0 || i == 1)
                {  
                    mChestTeto[i].transform.localPosition = mStartTetoPos[i];
                    mChestTeto[i].transform.localEulerAngles = new Vector3(0, -3.252441f, 0);
                }
                else
                {
                    mChestTeto[i].transform.localEulerAngles = new Vector3(-90, 0, 0);
                }
            }
            if (mChestTreasure[i] != null)
            {
                mChestTreasure[i].SetActive(false);
            }
            if (mChestPorParticle[i] != null)
            {
                mChestPorParticle[i].SetActive(false);
            }
            if (mChestStartParticle[i] != null)
            {
                mChestStartParticle[i].SetActive(false);
            }
            // The chest is reset to its start position and then lowered by mChestY, so
            // StartChest's +mChestY tween ends exactly at the start position.
            mChestAll[i].transform.localPosition = mStartChestPos[i];
            Vector3 instantiatePos = mChestAll[i].transform.localPosition;
            instantiatePos.y = instantiatePos.y - mChestY;
            mChestAll[i].transform.localPosition = instantiatePos;
            mIsChestClick[i] = false;
        }
        mAward = DGame.mInstance.GetBonusArray();
        StartCoroutine(StartChest());
    }
    public void  MiniGameInit ()
    {
        mActAwardCount = 0;
        mActAwardValue = 0;
        // Local server mode writes 11 fixed awards, so mAward needs at least 11 entries. With
        // these values the fourth click ends play after a total of 50 + 70 + 250 = 370.
        if(DGame.IsLocalServer())
        {
            mAward[0] = 50;
            mAward[1] = 70;
            mAward[2] = 250;
            mAward[3] = 0;
            mAward[4] = 100;
            mAward[5] = 20;
            mAward[6] = 400;
            mAward[7] = 20;
            mAward[8] = 30;
            mAward[9] = 200;
            mAward[10] = 440;
        }
        mCnt = 0;
        mState = BonusGameState.StartCamera;
    }
    public void  ColliderClicked(int aId)
    {
        // Clicks are ignored while chests rise, while dialogs show and after play ends.
        if (mState != BonusGameState.PlayBonus)
        {
            return;
        }
        if(mChestAll[aId] != null)
        {
            // Disabling the collider keeps a chest from being clicked twice.
            mChestAll[aId].GetComponent<Collider>().enabled = false;
        }
        if(mChestTeto[aId] != null)
        {
            // Lids 0 and 1 spin and fly 100–150 units up and 0–30 sideways over 1.5–2 s; the other
            // lids flip to 180° about x with a bounce.
            if (aId == 0 || aId == 1)
            {
                float teary = UnityEngine.Random.Range(1.5f, 2.0f);
                iTween.RotateAdd(mChestTeto[aId], iTween.Hash("amount", new Vector3(20 * 310, 20 * 320, 20 * 330), "time", teary, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
                iTween.MoveTo(mChestTeto[aId], iTween.Hash("x", mChestTeto[aId].transform.localPosition.x + UnityEngine.Random.Range(0, 30),
                    "y", mChestTeto[aId].transform.localPosition.y + UnityEngine.Random.Range(100, 150), "time", teary, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
            }
            else
            {
                iTween.RotateTo(mChestTeto[aId], iTween.Hash("x", 180f, "time", UnityEngine.Random.Range(0.4f, 1.0f), "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            }
        }
        mIsChestClick[aId] = true;
        // The award depends only on how many chests were already opened, not on which chest was
        // clicked.
        if (mAward[mActAwardCount] > 0)
        {
            Sfx.PlaySfx("TreasureBox");
            mBottomMiniGameGui.SetLabel(mActAwardCount, mAward[mActAwardCount], "", Color.black, 1);
            if (mChestTreasure[aId] != null)
            {
                mChestTreasure[aId].SetActive(true);
            }
            // This is the same "coins" child cached in mChestTreasure during Start.
            GameObject obj = MyTools.FindObjectReq(mChestAll[aId], "coins");
            StartCoroutine(ShowReward(obj.transform, mAward[mActAwardCount]));
            mActAwardValue += mAward[mActAwardCount];
            mActAwardCount++;
            // The count reaches 8 on the eighth positive award, which ends play as a full win.
            if (mActAwardCount > 7)
            {
                mCnt = 0;
                mState = BonusGameState.PlayDone;
            }
        }
        else
        {
            Sfx.PlaySfx("Squeak");
            if (mChestPorParticle[aId] != null)
            {
                mChestPorParticle[aId].SetActive(true);
            }
            // -1 with mode 2 marks the losing slot in the bottom GUI.
            mBottomMiniGameGui.SetLabel(mActAwardCount, -1, "", Color.black, 2);
            StartCoroutine(CloseRemainChest());
            mCnt = 0;
            mState = BonusGameState.PlayDone;
        }
    }

    public static string GetRewardString(int aRewardValue)
    {
        // Digits are grouped by the current culture's separator, e.g. 12500 becomes "12,500" with
        // a comma separator.
        string mRewardValue = (aRewardValue).ToString("#,#");
        return mRewardValue;
    }

    /// <summary>
    /// Spawns a value label over the chest and fades it in at 2 alpha per second, taking 0.5 s. It
    /// climbs faster each frame because v grows by 7 per second. The loop stops once pos.y reaches
    /// twice the screen height. Leftover labels are cleared in ShowEndDialog.
    /// </summary>
    IEnumerator ShowReward(Transform aTransform, int aValue)
    {
        yield return new WaitForSeconds(0.25f);
        GameObject obj = MyTools.AddChildPrefab(IrishGame.mInstance.MiniGameLabelRoot, "Prefabs/ChestLabel");
        Camera cam = DGame.GetMyMainCamera().GetComponent<Camera>();
        Vector3 pos = MyTools.WorldToNGUI(cam, aTransform.position, IrishGame.mInstance.MiniGameLabelRoot);
        float ux = MyTools.GetUIScreenX(IrishGame.mInstance.MiniGameLabelRoot);
        float sx = (float)Screen.width / ux;
        pos.y += 10;
        obj.transform.localPosition = pos;
        GameObject lo = MyTools.FindObjectReq(obj, "Label");
        UILabel label = lo.GetComponent<UILabel>();
        label.text = GetRewardString(aValue);
        Color col = label.color;
        col.a = 0;
        label.color = col;
        float v = 1.5f;
        while (pos.y < 2 * Screen.height)
        {
            if (col.a < 1)
            {
                col.a += Time.deltaTime * 2;
                if (col.a > 1)
                {
                    col.a = 1;
                }
                label.color = col;
            }
            v += Time.deltaTime * 7;
            pos.y += v + Time.deltaTime * 12;
            if (obj != null)
            {
                obj.transform.localPosition = pos;
                yield return new WaitForEndOfFrame();
            }
        }
    }
    /// <summary>
    /// For each unclicked chest in index order, this replays its start particle, sinks it, and pops
    /// a grey label that grows over 0.4 s, shrinks from 1.4 s and is destroyed at 3 s.
    /// </summary>
    IEnumerator CloseRemainChest()
    {
        yield return new WaitForSeconds(0.3f);
        // mActIndex starts at the losing index, whose award is not positive. The first revealed
        // chest therefore always shows a dummy amount, and later chests show the awards that would
        // have followed.
        int mActIndex = mActAwardCount;
        for (int i = 0; i < mChestAll.Length; i++)
        {
            if (mIsChestClick[i] == false)
            {
                if (mChestStartParticle[i] != null)
                {
                    // Turning the particle object off and on again restarts it even if it is still
                    // active from StartChest.
                    mChestStartParticle[i].SetActive(false);
                    mChestStartParticle[i].SetActive(true);
                }
                iTween.MoveTo(mChestAll[i], iTween.Hash("y", mChestAll[i].transform.localPosition.y - mChestY,
                    "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
                Sfx.PlaySfx("Whoosh");
                yield return new WaitForSeconds(0.2f);

                int notWinAmount = GetDummyEndAmount();
                // The last award entry is never shown; a dummy amount is used for it instead.
                if (mActIndex < mAward.Length - 1 && mAward[mActIndex] > 0)
                {
                    notWinAmount = mAward[mActIndex];
                }
                mActIndex++;
                GameObject obj = MyTools.AddChildPrefab(IrishGame.mInstance.MiniGameLabelRoot, "Prefabs/ChestLabel");
                Camera cam = DGame.GetMyMainCamera().GetComponent<Camera>();
                GameObject cp = MyTools.FindObjectReq(mChestAll[i], "coins");
                Vector3 pos = MyTools.WorldToNGUI(cam, cp.transform.position, IrishGame.mInstance.MiniGameLabelRoot);
                pos.y += 100;
                obj.transform.localPosition = pos;
                obj.transform.localScale = Vector3.zero;
                GameObject lo = MyTools.FindObjectReq(obj, "Label");
                UILabel label = lo.GetComponent<UILabel>();
                label.text = GetRewardString(notWinAmount);
                label.color = new Color(0.58984375f, 0.58984375f, 0.58984375f, 1f);
                float mScale = 1.0f;
                iTween.ScaleTo(obj, iTween.Hash("x", mScale, "y", mScale, "z", mScale, "time", 0.4f, 
                    "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 0f));
                mScale = 0.0f;
                iTween.ScaleTo(obj, iTween.Hash("x", mScale, "y", mScale, "z", mScale, "time", 0.4f, 
                    "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 1.4f));
                Destroy(obj, 3.0f);
            }
        }
    }
    /// <summary>
    /// Averages the leading positive awards, stopping at the first non-positive one. The average is
    /// rounded down to a step of 1 (average of 20 or less), 10 (21–999) or 100 (1000 and up), then
    /// shifted by a random −20..29 steps. Example: awards 50, 70, 250, 0 give 370 / 3 = 123, which
    /// rounds to 120, so the result lies in −80..410.
    /// </summary>
    int GetDummyEndAmount()
    {
        int notWinAmount = 50;
        int avg = 0;
        int cnt = 0;
        for (int i = 0; i < mAward.Length; i++)
        {
            if (mAward[i] > 0)
            {
                avg += mAward[i];
                cnt++;
            }
            else
            {
                break;
            }
        }
        if (cnt > 0)
        {
            avg /= cnt;
        }
        int mult = 1;
        if (avg > 20 && avg < 1000)
        {
            mult = 10;
        }
        if (avg >= 1000)
        {
            mult = 100;
        }
        avg = avg - avg % mult;
        notWinAmount = avg + UnityEngine.Random.Range(-20, 30) * mult;
        // A negative result is redrawn as average + 1..19 steps, e.g. 130..310 in the example
        // above.
        if (notWinAmount < 0)
        {
            notWinAmount = avg + UnityEngine.Random.Range(1, 20) * mult;
        }
        return notWinAmount;
    }
    /// <summary>
    /// After 2 s, each chest rises by mChestY with its particle. The gap before the next chest
    /// shrinks by 0.11 s per index: 0.7 s, 0.59 s, 0.48 s and so on.
    /// </summary>
    IEnumerator StartChest()
    {
        yield return new WaitForSeconds(2.0f);
        for (int i = 0; i < mChestAll.Length; i++)
        {
            if (mChestStartParticle[i] != null)
            {
                mChestStartParticle[i].SetActive(true);
            }
            iTween.MoveTo(mChestAll[i], iTween.Hash("y", mChestAll[i].transform.localPosition.y + mChestY,
                "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            mChestAll[i].GetComponent<StuffScale>().StartScale(1, 0);
            Sfx.PlaySfx("Whoosh");
            yield return new WaitForSeconds(0.7f - ((float)i * 0.11f));
        }
    }
    /// <summary>
    /// Builds the bottom mini-game GUI under the UIRoot that holds BottomGui. This only happens
    /// when StartCamera ends, so mBottomMiniGameGui exists before PlayBonus accepts clicks.
    /// </summary>
    void CreateBottomSpecUi()
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject);
        mBottomMiniGameGui = MyTools.AddChildPrefab(root.gameObject, "Prefabs/BottomMiniGameGuiPrefab").GetComponent <BottomMiniGameGui>();
        mBottomMiniGameGui.strBgSpriteName = "foot";
        mBottomMiniGameGui.strMiniguiOpenSpriteName = new string[] { "minigame_closed", "minigame_open", "minigame_end_text", "" };
        mBottomMiniGameGui.BonusHudInitIrish(this.gameObject);
    }
    /// <summary>
    /// Popup close callback; aId is ignored. Clearing the flag releases StartDialog or EndDialog.
    /// </summary>
    public void  PopUpEnd(int aId)
    {
        mDialogOn = false;
    }
    void  Update()
    {
        switch (mState)
        {
            // Waits 3 s, then opens the start popup and builds the bottom GUI.
            case BonusGameState.StartCamera:
                mCnt += Time.deltaTime;
                if (mCnt > 3.0f)
                {
                    mDialogOn = true;
                    InGameGui.PopUpTableActivate(InGameGui.PopUpState.IrishMiniGameStart, "", this.gameObject);
                    CreateBottomSpecUi();
                    mCnt = 0;
                    mState = BonusGameState.StartDialog;
                }
                break;
            case BonusGameState.StartDialog:
                if (!mDialogOn)
                {
                    mCnt = 0;
                    mState = BonusGameState.PlayBonus;
                }
                break;
            // Nothing is timed here; ColliderClicked moves the state on to PlayDone.
            case BonusGameState.PlayBonus:
                break;
            case BonusGameState.PlayDone:
                mCnt += Time.deltaTime;
                if (mCnt > 1.5f)
                {
                    mCnt = 0;
                    mState = BonusGameState.ShowEndDialog;
                }
                break;
            // After a further 1.5 s, this shows the end popup with the round's total and clears
            // all reward labels.
            case BonusGameState.ShowEndDialog:
                mCnt += Time.deltaTime;
                if (mCnt > 1.5f)
                {
                    mDialogOn = true;
                    InGameGui.PopUpTableActivate(InGameGui.PopUpState.IrishMiniGameEnd, "" + mActAwardValue, this.gameObject);
                    MyTools.DestroyChildren(IrishGame.mInstance.MiniGameLabelRoot);
                    mCnt = 0;
                    mState = BonusGameState.EndDialog;
                }
                break;
            // Once the end popup closes, control goes back to IrishGame and the bottom GUI is
            // closed.
            case BonusGameState.EndDialog:
                if (!mDialogOn)
                {
                    IrishGame.mInstance.MiniGameEndAndCameraStartBack();
                    mBottomMiniGameGui.EndMiniGame();
                    mCnt = 0;
                    mState = BonusGameState.EndBonus;
                }
                break;
            // After 1 s the manager is idle until MiniGameInit is called again.
            case BonusGameState.EndBonus:
                mCnt += Time.deltaTime;
                if (mCnt > 1)
                {
                    mCnt = 0;
                    mState = BonusGameState.NOP;
                }
                break;
            default:
                break;
        }
    }
}
