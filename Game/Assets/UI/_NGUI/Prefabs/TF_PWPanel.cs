/*
 * Builds and runs a boost menu. CreatePanels totals the boost counts per type from
 * DGame.mBoostInfo and creates one main panel per type, and Start tweens those panels out. A tap
 * arrives as OnTWPressed and opens the sub-panels for that type through ShowTypes. Each TF_Tween
 * reports back through OnAtTarget and OnAtHome with its ID: below 100 for main panels, 100 plus
 * the boost index for sub-panels, and 990 or 991 for the up and down arrows.
 * BottomGui.mInstance.mIsBoostTouchPossible works as a shared lock: an accepted press clears it,
 * and arrivals or handled arrow presses set it again. Choosing a sub-panel sends OnPWSelected to
 * the receiver and retracts the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TF_PWPanel : MonoBehaviour
{
    /// <summary>
    /// Main panels, one per boost type; the list index equals the type value minus one.
    /// </summary>
    private List<GameObject> mPanels = new List<GameObject>();
    /// <summary>
    /// Visible boost sub-panels of the open type, in slot order; when there are more than four, the
    /// up and down arrow objects are appended as the last two entries.
    /// </summary>
    private List<GameObject> mSubPanels = new List<GameObject>();
    /// <summary>
    /// Counts main panels that have reported home; when it reaches mPanels.Count, OnAtHome sends
    /// OnPWPanelAtHome.
    /// </summary>
    private int mCnt;
    private int mStartCnt;
    /// <summary>
    /// Counts sub-panels and arrows that have reported home, so the cleanup in OnAtHome runs once,
    /// after the last one.
    /// </summary>
    private int mSubCnt;
    private GameObject mReceiver;
    /// <summary>
    /// Total boost count per type, indexed by (int)mType - 1.
    /// </summary>
    private long[] mPowerupCounts;
    /// <summary>
    /// Indexed by type index; CreatePanels reads entries 0 and 1, and ShowTypes reads the entry of
    /// the open type.
    /// </summary>
    private static readonly string[] mPrefabNames = new string[] { "Prefabs/BoostsPanelCoins", "Prefabs/BoostsPanelXP", string.Empty, string.Empty };

    private static readonly string[] mSubPrefabNames = new string[] { "Prefabs/BoostsSubPanelCoins", "Prefabs/BoostsSubPanelXP", string.Empty, string.Empty };

    /// <summary>
    /// GetPWIconName reads only the first entry of this array and of the XP array.
    /// </summary>
    private static readonly string[] mCoinsIconNames = new string[] { "sky_coin_small", "sky_coin_small", "sky_coin_small" };

    private static readonly string[] mXPIconNames = new string[] { "XPicon", "XPicon", "XPicon" };

    private static readonly string[] mSpinIconNames = new string[] { "SpinBronze", "SilverSpins", "GoldSpins" };

    /// <summary>
    /// Grey tint for a main panel whose type total is zero.
    /// </summary>
    private static readonly Color mInactiveColor = new Color(0.4f, 0.4f, 0.4f, 1f);

    private static readonly Color mInactiveLabelColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    /// <summary>
    /// Vertical spacing between main panels: panel i moves up 160 + i * 150, so panel 0 goes to 160
    /// and panel 1 to 310.
    /// </summary>
    private static readonly float mPDY = 150f;

    /// <summary>
    /// Id of the boost chosen in this opening. When it is non-null after the sub-panels retract,
    /// OnAtHome also retracts the main panels.
    /// </summary>
    private string mActivatedPW;

    /// <summary>
    /// Type index whose sub-panels are open, or -1 when none are open.
    /// </summary>
    private int mActiveSub = -1;

    /// <summary>
    /// Set by GoBack while sub-panels are open, so OnAtHome retracts the main panels after them;
    /// while set, OnTWPressed does not open sub-panels.
    /// </summary>
    private bool mForceBack;

    /// <summary>
    /// Per-type gate that allows one sub-panel selection per opening; ShowTypes sets it to true and
    /// a sub-panel tap clears it.
    /// </summary>
    private bool[] mSubPowerUpTouch;

    private bool[] mMainPowerUpTouch;

    /// <summary>
    /// When true, OnTWPressed skips the touch lock and ShowTypes may show the tutorial glow copy.
    /// </summary>
    public static bool mTutNeedGlow = false;

    /// <summary>
    /// Number of sub-panels scrolled past, from 0 to mSubPanels.Count - 6 (two arrows and four
    /// visible slots). For example, 7 boosts give 9 entries, so the maximum is 3.
    /// </summary>
    private static int mArrowChange;

    /// <summary>
    /// Positions of the two arrows in mSubPanels; SetSequenceAfterArrowTap uses them to enable or
    /// grey each arrow.
    /// </summary>
    private static int mArrowIndexUp;

    private static int mArrowIndexDown;

    /// <summary>
    /// Boosts of the open type in DGame order; index k matches sub-panel ID 100 + k, including
    /// boosts with a zero count.
    /// </summary>
    private List<BoostInfo> mBoostInfo;

    /// <summary>
    /// True while a press on the sub-panel area is held (set in OnTWPressToScroll); Update then
    /// watches for drags.
    /// </summary>
    private bool mIsScroll;

    /// <summary>
    /// Reference point for drag scrolling; each arrow step resets it, so a long drag steps once per
    /// threshold distance.
    /// </summary>
    private Vector3 mMouseStartPos;

    private Vector3 mTmpMousePos;

    /// <summary>
    /// Maps boost index k to its slot in mSubPanels, because zero-count boosts get no panel. For
    /// example, counts [0,3,2] give {1:0, 2:1}.
    /// </summary>
    private Dictionary<int, int> subActiveIndex;

    /// <summary>
    /// UIRoot pixel adjustment, used to turn the 80-unit drag threshold into mouse pixels.
    /// </summary>
    private static float mPixelScale = 1f;

    /// <summary>
    /// Static factory. It creates a PWP_Root child under aRoot with this component and fills the
    /// counts. The static fields (pixel scale, tutorial flag, arrow offset) are shared, so the
    /// latest call sets them.
    /// </summary>
    public static TF_PWPanel CreatePanels(GameObject aReceiver, GameObject aRoot, bool aTutNeedGlow = false)
    {
        mPixelScale = NGUITools.FindInParents<UIRoot>(aReceiver.gameObject).pixelSizeAdjustment;
        mTutNeedGlow = aTutNeedGlow;
        GameObject pWP_Root = MyTools.AddChild(aRoot, "PWP_Root");
        TF_PWPanel tF_PWPanel = pWP_Root.AddComponent<TF_PWPanel>();
        int num = 2;
        tF_PWPanel.mPowerupCounts = new long[num];
        for (int i = 0; i < num; i++)
        {
            tF_PWPanel.mPowerupCounts[i] = 0L;
        }
        for (int i = 0; i < DGame.mBoostInfo.Count; i++)
        {
            // Type 0 is skipped; types 1 and 2 map to slots 0 and 1, and the two-slot array holds
            // only those.
            if ((int)DGame.mBoostInfo[i].mType > 0)
            {
                tF_PWPanel.mPowerupCounts[(int)DGame.mBoostInfo[i].mType - 1] += DGame.mBoostInfo[i].mCount;
            }
        }
        tF_PWPanel.mReceiver = aReceiver;
        tF_PWPanel.mStartCnt = 0;
        tF_PWPanel.mActivatedPW = null;
        mArrowChange = 0;
        tF_PWPanel.mSubPowerUpTouch = new bool[2];
        tF_PWPanel.mMainPowerUpTouch = new bool[2];
        for (int i = 0; i < num; i++)
        {
            tF_PWPanel.mSubPowerUpTouch[i] = true;
            tF_PWPanel.mMainPowerUpTouch[i] = true;
            GameObject gameObject = MyTools.AddChildPrefab(pWP_Root, mPrefabNames[i]);
            GameObject gameObject2 = MyTools.FindObjectReq(gameObject, "Label");
            MyTools.SetLabel(gameObject2, string.Empty + tF_PWPanel.mPowerupCounts[i]);
            GameObject gameObject3 = MyTools.FindObjectReq(gameObject, "Bubble");
            UISprite component = gameObject3.GetComponent<UISprite>();
            string spriteName = "NumberBubble1";
            // Bubble sprite and size follow the digit count: 7 gives NumberBubble2 at 44x40, and
            // 12 gives NumberBubble3 at 54x40.
            component.SetDimensions(40, 40);
            if ((string.Empty + tF_PWPanel.mPowerupCounts[i]).Length == 1)
            {
                component.SetDimensions(44, 40);
                spriteName = "NumberBubble2";
            }
            else if ((string.Empty + tF_PWPanel.mPowerupCounts[i]).Length >= 2)
            {
                component.SetDimensions(54, 40);
                spriteName = "NumberBubble3";
            }
            component.spriteName = spriteName;
            // A type with no boosts gets no collider, so it cannot be tapped, and its background
            // is greyed.
            if (tF_PWPanel.mPowerupCounts[i] <= 0)
            {
                gameObject.GetComponent<Collider>().enabled = false;
                GameObject gameObject4 = MyTools.FindObjectReq(gameObject, "Background");
                UISprite component2 = gameObject4.GetComponent<UISprite>();
                component2.color = mInactiveColor;
            }
            tF_PWPanel.mPanels.Add(gameObject);
        }
        return tF_PWPanel;
    }

    /// <summary>
    /// Tweens each main panel out; the delay (Count - 1 - i) * 0.1 makes the top panel start first
    /// and panel 0 follow 0.1 s later. Resetting mCnt starts a fresh home count.
    /// </summary>
    private void Start()
    {
        mIsScroll = false;
        for (int i = 0; i < mPanels.Count; i++)
        {
            TF_Tween component = mPanels[i].GetComponent<TF_Tween>();
            component.ID = i;
            component.DeltaPosition = new Vector3(0f, 160f + (float)i * mPDY, 0f);
            component.Receiver = base.gameObject;
            component.DelayedToTarget((float)(mPanels.Count - 1 - i) * 0.1f);
        }
        mCnt = 0;
    }

    /// <summary>
    /// Shrinks every sub-panel and arrow to zero and sends it home, last entry first. Each arrival
    /// comes back through OnAtHome, which destroys the entries once all have reported.
    /// </summary>
    public void SubsGoBack()
    {
        for (int i = 0; i < mSubPanels.Count; i++)
        {
            TF_Tween component = mSubPanels[i].GetComponent<TF_Tween>();
            iTween.ScaleTo(mSubPanels[i], iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", (mSubPanels.Count - 1 - i) * 0.1f));
            component.ToHome((mSubPanels.Count - 1 - i) * 0.1f);
        }
    }

    public void GoBack()
    {
        // Locks boost touches until the tweens report back. The spin canvas collider is enabled
        // when btnSpin has a Collider, because a Unity object converts to true when it exists.
        BottomGui.mInstance.mIsBoostTouchPossible = false;
        BottomGui.mInstance.btnSpinCanvas.GetComponent<Collider>().enabled = (bool)BottomGui.mInstance.btnSpin.GetComponent<Collider>();
        // With no sub-panels open, main panels go home with delay i * 0.1. Otherwise the
        // sub-panels retract first, and OnAtHome then calls GoBack again with mActiveSub at -1.
        if (mActiveSub < 0)
        {
            for (int i = 0; i < mPanels.Count; i++)
            {
                TF_Tween component = mPanels[i].GetComponent<TF_Tween>();
                component.ToHome((float)i * 0.1f);
            }
        }
        else
        {
            mForceBack = true;
            SubsGoBack();
        }
    }

    /// <summary>
    /// Returns an icon sprite name for the Coin and XP types, and null for any other type.
    /// </summary>
    public static string GetPWIconName(BoostInfo aBoostInfo)
    {
        if (aBoostInfo.mType == BoostInfo.Type.Coin)
        {
            return mCoinsIconNames[0];
        }
        if (aBoostInfo.mType == BoostInfo.Type.XP)
        {
            return mXPIconNames[0];
        }
        return null;
    }

    /// <summary>
    /// After one second, places a copy of sub-panel i under AnchorBottom. Its depths are raised
    /// above the real panels and its glow is shown, so the tutorial highlights that boost. A
    /// temporary child of the open main panel gives the copy its world position.
    /// </summary>
    private IEnumerator ShowTutorialGlow(int i, GameObject obj, int aType, int deltaPanel, List<long> counts)
    {
        yield return new WaitForSeconds(1f);
        GameObject goPar = MyTools.FindObjectReq(BottomGui.mInstance.gameObject, "AnchorBottom");
        GameObject objTut = MyTools.AddChildPrefab(goPar, mSubPrefabNames[mActiveSub]);
        objTut.name = "tutplus" + mSubPrefabNames[mActiveSub] + i;
        GameObject lObjA = MyTools.FindObjectReq(objTut, "LabelA");
        GameObject lObjB = MyTools.FindObjectReq(objTut, "LabelB");
        MyTools.SetLabel(lObjA, "+" + mBoostInfo[i].mMultiplier + "%");
        MyTools.SetLabel(lObjB, GetFormattedTime(mBoostInfo[i].mLifeTime));
        GameObject goS = new GameObject();
        goS.transform.parent = mPanels[mActiveSub].transform;
        // Same slot formula as the sub-panel target, but with the boost index i as the slot and
        // without the count-based offset.
        Vector3 ppp = new Vector3(240f, -aType * deltaPanel + (counts.Count - (i + 1)) * 80 - 150, 0f);
        goS.transform.localPosition = ppp;
        objTut.transform.position = goS.transform.position;
        BottomGui.mInstance.SetDepthRelative(objTut, "Background", 28);
        BottomGui.mInstance.SetDepthRelative(objTut, "Bubble", 31);
        BottomGui.mInstance.SetDepthRelative(objTut, "LabelBubble", 32);
        BottomGui.mInstance.SetDepthRelative(objTut, "Icon", 31);
        BottomGui.mInstance.SetDepthRelative(objTut, "LabelA", 32);
        BottomGui.mInstance.SetDepthRelative(objTut, "LabelB", 32);
        BottomGui.mInstance.SetDepthRelative(objTut, "glow", 33);
        GameObject goGlow2 = MyTools.FindObjectReq(objTut, "glow");
        goGlow2.SetActive(true);
    }

    /// <summary>
    /// Acts only when no type is open. It collects the boosts of type aType and creates a sub-panel
    /// for each boost with a non-zero count, then adds arrows when more than four panels are shown.
    /// </summary>
    private void ShowTypes(int aType, bool aTutNeedGlow = false)
    {
        if (mActiveSub < 0)
        {
            mActivatedPW = null;
            mActiveSub = aType;
            mSubPowerUpTouch[mActiveSub] = true;
            mSubCnt = 0;
            List<long> list = new List<long>();
            mBoostInfo = new List<BoostInfo>();
            for (int i = 0; i < DGame.mBoostInfo.Count; i++)
            {
                if ((int)DGame.mBoostInfo[i].mType - 1 == mActiveSub)
                {
                    list.Add(DGame.mBoostInfo[i].mCount);
                    mBoostInfo.Add(DGame.mBoostInfo[i]);
                }
            }
            // Shift applied when a list has more than five boosts. It is multiplied by -aType, so
            // it has no effect for type 0. For example, 7 boosts of type 1 give 160 * -1 = -160.
            int num = (list.Count - 5) * 80;
            int num2 = 0;
            int num3 = 0;
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] > 0)
                {
                    num3++;
                }
            }
            // With one to three visible panels, the column shifts down so that short lists sit
            // lower: by 200, 130 or 60.
            if (num3 == 1)
            {
                num2 = -200;
            }
            else if (num3 == 2)
            {
                num2 = -130;
            }
            else if (num3 == 3)
            {
                num2 = -60;
            }
            subActiveIndex = new Dictionary<int, int>();
            num3 = 0;
            for (int k = 0; k < list.Count; k++)
            {
                if (list[k] <= 0)
                {
                    continue;
                }
                GameObject gameObject = MyTools.AddChildPrefab(mPanels[mActiveSub], mSubPrefabNames[mActiveSub]);
                gameObject.name = mSubPrefabNames[mActiveSub] + k;
                BottomGui.mInstance.SetDepthRelative(gameObject, "Background", -38);
                BottomGui.mInstance.SetDepthRelative(gameObject, "Bubble", -35);
                BottomGui.mInstance.SetDepthRelative(gameObject, "LabelBubble", -34);
                BottomGui.mInstance.SetDepthRelative(gameObject, "Icon", -35);
                BottomGui.mInstance.SetDepthRelative(gameObject, "LabelA", -34);
                BottomGui.mInstance.SetDepthRelative(gameObject, "LabelB", -34);
                // Each slot's background is 5% darker than the one above: 1.0, 0.95, 0.90.
                float num4 = 1f - (float)num3 * 0.05f;
                // Only type 0 hides the prefab's glow child; in the tutorial, the first visible
                // boost gets the delayed glow copy.
                if (mActiveSub == 0)
                {
                    GameObject gameObject2 = MyTools.FindObjectReq(gameObject, "glow");
                    gameObject2.SetActive(false);
                    if (aTutNeedGlow && num3 == 0)
                    {
                        StartCoroutine(ShowTutorialGlow(k, gameObject, aType, num, list));
                    }
                }
                GameObject gameObject3 = MyTools.FindObjectReq(gameObject, "Background");
                UISprite component = gameObject3.GetComponent<UISprite>();
                component.color = new Color(num4, num4, num4, 1f);
                GameObject gameObject4 = MyTools.FindObjectReq(gameObject, "LabelBubble");
                MyTools.SetLabel(gameObject4, string.Empty + list[k]);
                GameObject gameObject5 = MyTools.FindObjectReq(gameObject, "Bubble");
                UISprite component2 = gameObject5.GetComponent<UISprite>();
                string spriteName = "NumberBubble1";
                component2.SetDimensions(40, 40);
                if ((string.Empty + list[k]).Length == 1)
                {
                    component2.SetDimensions(44, 40);
                    spriteName = "NumberBubble2";
                }
                else if ((string.Empty + list[k]).Length >= 2)
                {
                    component2.SetDimensions(54, 40);
                    spriteName = "NumberBubble3";
                }
                component2.spriteName = spriteName;
                GameObject gameObject6 = MyTools.FindObjectReq(gameObject, "LabelA");
                GameObject gameObject7 = MyTools.FindObjectReq(gameObject, "LabelB");
                MyTools.SetLabel(gameObject6, "+" + mBoostInfo[k].mMultiplier + "%");
                MyTools.SetLabel(gameObject7, GetFormattedTime(mBoostInfo[k].mLifeTime));
                GameObject gameObject8 = MyTools.FindObjectReq(gameObject, "Icon");
                UISprite component3 = gameObject8.GetComponent<UISprite>();
                component3.spriteName = GetPWIconName(mBoostInfo[k]);
                if (list[k] <= 0)
                {
                    gameObject.GetComponent<Collider>().enabled = false;
                    UILabel component4 = gameObject6.GetComponent<UILabel>();
                    component4.color = mInactiveLabelColor;
                    component4 = gameObject7.GetComponent<UILabel>();
                    component4.color = mInactiveLabelColor;
                }
                TF_Tween component5 = gameObject.GetComponent<TF_Tween>();
                // mUserInt holds the count; OnTWPressed selects the boost only when it is
                // positive.
                component5.mUserInt = list[k];
                component5.ID = 100 + k;
                // Slot target y = -aType*num + (Count - slot - 1)*80 - 150 + num2. For example, 3
                // non-zero boosts of type 0 give y = -50, -130 and -210.
                component5.DeltaPosition = new Vector3(240f, -aType * num + (list.Count - (num3 + 1)) * 80 - 150 + num2, 0f);
                component5.Receiver = base.gameObject;
                component5.DelayedToTarget((float)num3 * 0.1f);
                mSubPanels.Add(gameObject);
                subActiveIndex.Add(k, num3);
                // Slots 4 and beyond stay at zero scale until scrolling reveals them; the first
                // four scale in with delay k * 0.1.
                if (num3 >= 4)
                {
                    gameObject.transform.localScale = Vector3.zero;
                }
                else
                {
                    gameObject.transform.localScale = Vector3.zero;
                    iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", (float)k * 0.1f));
                }
                num3++;
            }
            // Adds the up arrow, flipped through a y scale of -1, above the list. It starts
            // disabled and grey because the offset is 0. The down arrow goes below the fourth
            // slot. Both come after the sub-panels, so mSubPanels.Count - 2 is the number of boost
            // panels.
            if (mSubPanels.Count > 4)
            {
                GameObject gameObject2 = MyTools.AddChildPrefab(mPanels[mActiveSub], "Prefabs/BoostArrow");
                gameObject2.transform.localScale = Vector3.zero;
                iTween.ScaleTo(gameObject2, iTween.Hash("x", 1f, "y", -1f, "z", 1f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 0.7f));
                gameObject2.GetComponent<Collider>().enabled = false;
                GameObject gameObject3 = MyTools.FindObjectReq(gameObject2, "Background");
                UISprite component = gameObject3.GetComponent<UISprite>();
                component.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                TF_Tween component6 = gameObject2.GetComponent<TF_Tween>();
                component6.ID = 990;
                component6.DeltaPosition = new Vector3(240f, -aType * num + list.Count * 80 - 150, 0f);
                component6.Receiver = base.gameObject;
                component6.DelayedToTarget(0.7f);
                mSubPanels.Add(gameObject2);
                mArrowIndexUp = mSubPanels.Count - 1;

                GameObject gg = MyTools.AddChildPrefab(mPanels[mActiveSub], "Prefabs/BoostArrow");
                gg.transform.localScale = Vector3.zero;
                iTween.ScaleTo(gg, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "delay", 0.8f));
                TF_Tween clGge = gg.GetComponent<TF_Tween>();
                clGge.ID = 991;
                clGge.DeltaPosition = new Vector3(240f, -aType * num + (list.Count - 5) * 80 - 150, 0f);
                clGge.Receiver = base.gameObject;
                clGge.DelayedToTarget(0.8f);
                mSubPanels.Add(gg);
                mArrowIndexDown = mSubPanels.Count - 1;
            }
            mArrowChange = 0;
        }
    }

    /// <summary>
    /// Formats seconds as minutes and zero-padded seconds, for example 125 gives "2:05" and 3600
    /// gives "60:00".
    /// </summary>
    public static string GetFormattedTime(int aSec)
    {
        int num = aSec / 60;
        int num2 = aSec % 60;
        string result = num + ":" + string.Format("{0:D2}", num2);
        return result;
    }

    /// <summary>
    /// Unlocks touches, then disables and greys the up arrow at offset 0 and the down arrow at the
    /// maximum offset. It then shows the four panels from mArrowChange, moving each into the target
    /// position of slot i - mArrowChange, and hides the rest. For example, 7 boosts with offset 2
    /// hide entries 0, 1 and 6 and show entries 2 to 5 in slots 0 to 3.
    /// </summary>
    private void SetSequenceAfterArrowTap()
    {
        BottomGui.mInstance.mIsBoostTouchPossible = true;
        if (mArrowChange == 0)
        {
            GameObject gg1 = mSubPanels[mArrowIndexUp];
            gg1.GetComponent<Collider>().enabled = false;
            GameObject gameObject3 = MyTools.FindObjectReq(gg1, "Background");
            UISprite component = gameObject3.GetComponent<UISprite>();
            component.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
        else
        {
            GameObject gg1 = mSubPanels[mArrowIndexUp];
            gg1.GetComponent<Collider>().enabled = true;
            GameObject gameObject3 = MyTools.FindObjectReq(gg1, "Background");
            UISprite component = gameObject3.GetComponent<UISprite>();
            component.color = new Color(1f, 1f, 1f, 1f);
        }

        if (mArrowChange == mSubPanels.Count - 6)
        {
            GameObject gg1 = mSubPanels[mArrowIndexDown];
            gg1.GetComponent<Collider>().enabled = false;
            GameObject gameObject3 = MyTools.FindObjectReq(gg1, "Background");
            UISprite component = gameObject3.GetComponent<UISprite>();
            component.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
        else
        {
            GameObject gg1 = mSubPanels[mArrowIndexDown];
            gg1.GetComponent<Collider>().enabled = true;
            GameObject gameObject3 = MyTools.FindObjectReq(gg1, "Background");
            UISprite component = gameObject3.GetComponent<UISprite>();
            component.color = new Color(1f, 1f, 1f, 1f);
        }

        for (int i = 0; i < mArrowChange; i++)
        {
            mSubPanels[i].transform.localScale = Vector3.zero;
        }
        for (int i = mArrowChange; i < mArrowChange + 4; i++)
        {
            mSubPanels[i].transform.localScale = Vector3.one;
            mSubPanels[i].transform.localPosition = mSubPanels[i - mArrowChange].GetComponent<TF_Tween>().DeltaPosition;
        }
        for (int i = mArrowChange + 4; i < mSubPanels.Count - 2; i++)
        {
            mSubPanels[i].transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// A main panel arriving gets a TF_PWBurner when its type already has a boost in progress, and
    /// the receiver is told once per panel. Sub-panel and arrow arrivals unlock touches.
    /// </summary>
    public void OnAtTarget(int aId)
    {
        if (aId < 100)
        {
            for (int i = 0; i < 4; i++)
            {
                if (BottomGui.IsPowerupInProgress((BoostInfo.Type)(i + 1)) && i == aId)
                {
                    TF_PWBurner.Create(mPanels[i], BottomGui.GetInProgressPowerup((BoostInfo.Type)(i + 1)), false);
                }
            }
            mReceiver.SendMessage("OnPWPanelAtTarget", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            BottomGui.mInstance.mIsBoostTouchPossible = true;
        }
    }

    public void OnAtHome(int aId)
    {
        // In main mode, OnPWPanelAtHome is sent once every main panel has returned.
        if (mActiveSub < 0)
        {
            if (++mCnt >= mPanels.Count && mReceiver != null)
            {
                mActivatedPW = null;
                mReceiver.SendMessage("OnPWPanelAtHome", SendMessageOptions.DontRequireReceiver);
            }
            return;
        }
        // After the last sub-panel or arrow returns, all are destroyed and the type closes. A
        // selection or a pending GoBack then retracts the main panels.
        if (++mSubCnt >= mSubPanels.Count)
        {
            for (int i = 0; i < mSubPanels.Count; i++)
            {
                Destroy(mSubPanels[i]);
            }
            mSubPanels.Clear();
            mActiveSub = -1;
            if (mActivatedPW != null || mForceBack)
            {
                GoBack();
            }
        }
        BottomGui.mInstance.mIsBoostTouchPossible = true;
    }

    /// <summary>
    /// Ignored while a spin coin or XP boost is running. Outside the tutorial, a press is accepted
    /// only when the lock is free, and it takes the lock.
    /// </summary>
    public void OnTWPressed(int aId)
    {
        if (BottomGui.mInstance.mPowerUpSpinCoin > 0)
        {
            return;
        }
        if (BottomGui.mInstance.mPowerUpSpinXp > 0)
        {
            return;
        }
        if (!mTutNeedGlow)
        {
            if (!BottomGui.mInstance.mIsBoostTouchPossible)
            {
                return;
            }
            BottomGui.mInstance.mIsBoostTouchPossible = false;
        }
        if (aId < 100)
        {
            // Opens the type when it has boosts, none of them is in progress and no retraction is
            // pending. When a type is already open, any main-panel tap retracts its sub-panels.
            if (mActiveSub < 0)
            {
                if (mPowerupCounts[aId] > 0 && !BottomGui.IsPowerupInProgress((BoostInfo.Type)(aId + 1)) && !mForceBack)
                {
                    ShowTypes(aId, mTutNeedGlow);
                }
            }
            else
            {
                SubsGoBack();
            }
            return;
        }

        // The up arrow reduces the offset and the down arrow increases it, within 0 to Count - 6;
        // a press that cannot move releases the lock.
        if (aId == 990)
        {
            if (mArrowChange > 0 && mSubPowerUpTouch[mActiveSub] == true)
            {
                mMouseStartPos = Input.mousePosition;
                mArrowChange--;
                SetSequenceAfterArrowTap();
            }
            else
            {
                BottomGui.mInstance.mIsBoostTouchPossible = true;
            }
        }
        else if (aId == 991)
        {
            if (mArrowChange < mSubPanels.Count - 6 && mSubPowerUpTouch[mActiveSub] == true)
            {
                mMouseStartPos = Input.mousePosition;
                mArrowChange++;
                SetSequenceAfterArrowTap();
            }
            else
            {
                BottomGui.mInstance.mIsBoostTouchPossible = true;
            }
        }
        else if (mSubPanels.Count > 0)
        {
            // The tapped ID gives the boost index, and subActiveIndex gives its panel slot. The
            // per-type gate then blocks further selections until the type is reopened.
            aId -= 100;
            if (!mSubPowerUpTouch[mActiveSub])
            {
                return;
            }
            mSubPowerUpTouch[mActiveSub] = false;
            GameObject ggg = mSubPanels[subActiveIndex[aId]];
            BottomGui.mInstance.mGoBoostFlyingLittle = BoostFlyingLittleAnimation.BoostFlyingLittleCreate(ggg.gameObject.transform.position, mActiveSub);
            BottomGui.mInstance.mIsNeedBoostProgress = true;
            TF_Tween component = mSubPanels[subActiveIndex[aId]].GetComponent<TF_Tween>();
            // Selection needs a positive count and a panel that has finished tweening out. After
            // selection all colliders are disabled, the panels retract, and a burner is attached
            // to the main panel.
            if (component.mUserInt > 0 && component.IsAtTarget())
            {
                mActivatedPW = mBoostInfo[aId].mId;
                ActivatePW();
                for (int i = 0; i < mSubPanels.Count; i++)
                {
                    mSubPanels[i].gameObject.GetComponent<Collider>().enabled = false;
                }
                SubsGoBack();
                TF_PWBurner.Create(mPanels[mActiveSub], mActivatedPW, true);
            }
        }
    }

    /// <summary>
    /// While scrolling is held and touches are free, a vertical drag of more than 80 / mPixelScale
    /// pixels steps the list. An upward drag acts as the down arrow (991) and a downward drag as
    /// the up arrow (990).
    /// </summary>
    private void Update()
    {
        if (mIsScroll)
        {
            Vector3 mousePosition = Input.mousePosition;
            if (BottomGui.mInstance.mIsBoostTouchPossible && Mathf.Abs(mMouseStartPos.y - mousePosition.y) > 80f/mPixelScale)
            {
                if (mMouseStartPos.y < mousePosition.y)
                {
                    OnTWPressed(991);
                }
                else
                {
                    OnTWPressed(990);
                }
            }
        }
    }

    /// <summary>
    /// Scroll tracking starts only when more than four entries exist, which happens only when
    /// arrows were added.
    /// </summary>
    public void OnTWPressToScroll(bool pressed)
    {
        if (mSubPanels.Count <= 4)
        {
            return;
        }
        mMouseStartPos = Input.mousePosition;
        mIsScroll = pressed;
    }

    /// <summary>
    /// Sends the chosen boost id to the receiver as OnPWSelected, only when both the receiver and
    /// the id are set.
    /// </summary>
    private void ActivatePW()
    {
        if (mReceiver != null && mActivatedPW != null)
        {
            mReceiver.SendMessage("OnPWSelected", mActivatedPW, SendMessageOptions.DontRequireReceiver);
        }
    }
}
