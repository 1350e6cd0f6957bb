/*
 * Runs the bottom bar of a bonus mini-game. One of three init methods lays out the reward slots,
 * then all of them share a coroutine that slides the bar in and hides the normal bottom bar and
 * its flying toolbar. Callers then fill slots with SetLabel, either at a given index or at a
 * random free one. The SetWinLabelWin coroutine counts winnings up or down, and SetEndLabel dims
 * the slots that don't match. EndMiniGame restores the normal bar and destroys this object, and
 * the cancel button forwards clicks to the receiver given at init. BottomGui.mInstance supplies
 * the atlas and must exist first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BottomMiniGameGui : MonoBehaviour
{
	//--------------------------------------------------------------------------
	public static BottomMiniGameGui mInstance;
    public UIAnchor anchorBottom;
    public UISprite sprBg;
	public UISprite[] sprMinigui;
	private UILabel[] labMinigui;
	public string 		strBgSpriteName;
	public string[] 	strMiniguiOpenSpriteName;

	// 取回點擊功能
	public UIButton 	btnCancel;
	// 贏
	public UISprite 	sprWin;
	public UILabel 		labWin;
	// 獲得大量
	public UILabel 		labWinBig;
	public string 		strSprWinName;

    GameObject mReceiver;

	private float 		posEndY;

	/// <summary>
	/// Indices of the slots still free for random placement. Only BonusHudInit fills this list, and
	/// SetLabel removes each index it picks, so no slot is chosen twice.
	/// </summary>
	List<int> 			mPlaces = new List<int> ();
	//--------------------------------------------------------------------------
	void OnDestroy ()
	{
		mInstance = null;
	}
	//--------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
		mInstance = this;
        if (BottomGui.mInstance != null)
        {
            anchorBottom.transform.localScale = BottomGui.mInstance.AnchorBottom.transform.localScale;
        }
	}
	//--------------------------------------------------------------------------
	public void BonusHudInit (GameObject aReceiver = null)
	{
		mReceiver = aReceiver;

		btnCancel.gameObject.SetActive (false);
		sprWin.gameObject.SetActive (false);
       
		labMinigui = new UILabel[sprMinigui.Length];
		for (int i = 0; i < labMinigui.Length; i++) {
			labMinigui [i] = MyTools.FindObjectReq (sprMinigui [i].gameObject, "labMini").GetComponent<UILabel> ();
			labMinigui [i].text = string.Empty;
			sprMinigui [i].atlas = BottomGui.mInstance.myAtlas;
			// Every slot starts with entry 0 of strMiniguiOpenSpriteName; SetLabel may later pick
			// other entries by index.
			sprMinigui [i].spriteName = strMiniguiOpenSpriteName [0];
            mPlaces.Add(i);
        }

		// Unlike the Dragon and Irish variants, this one keeps the slot positions as laid out in
		// the scene.
		StartCoroutine(StartHudInitCommon());
	}

	//--------------------------------------------------------------------------
	public void BonusHudInitDragon (GameObject aReceiver)
	{
		mReceiver = aReceiver;

        // Free Spin Bonus 浮动图标改变
        UISprite sprCoin = MyTools.FindObjectReq(sprWin.gameObject, "sprCoin").GetComponent<UISprite>();
        sprCoin.spriteName = "sky_coin_small";
        UISprite sprCoin2 = MyTools.FindObjectReq(labWinBig.gameObject, "Sprite").GetComponent<UISprite>();
        sprCoin2.spriteName = "sky_coin_small";

        labMinigui = new UILabel[sprMinigui.Length];
		for (int i = 0; i < labMinigui.Length; i++) {
			labMinigui [i] = MyTools.FindObjectReq (sprMinigui [i].gameObject, "labMini").GetComponent<UILabel> ();
			labMinigui [i].text = string.Empty;
			sprMinigui [i].atlas = BottomGui.mInstance.myAtlas;
			sprMinigui [i].spriteName = strMiniguiOpenSpriteName [0];

            // Only the first five slots are shown, spaced 150 apart from x -450 to 150; any
            // further slots are switched off.
            if (i < 5)
            {
                sprMinigui[i].gameObject.transform.localPosition = new Vector3(-450 + i * 150, 0, 0);
            } else
            {
                sprMinigui[i].gameObject.SetActive(false);
            }
		}

		sprWin.atlas = BottomGui.mInstance.myAtlas;
		sprWin.spriteName = strSprWinName;

		// 修改 取回按钮
		UISprite sprButton = MyTools.FindObjectReq (btnCancel.gameObject, "Background").GetComponent<UISprite> ();
		sprButton.atlas = BottomGui.mInstance.myAtlas;
		sprButton.SetDimensions (128, 180);
		btnCancel.gameObject.transform.localPosition = new Vector3 (500, 52, 0f);
		// Kept equal to the 128 by 180 sprite size set above, so the clickable area matches the
		// new button image.
		btnCancel.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (128, 180, 1);
		btnCancel.normalSprite = "take_treasure_button";
		btnCancel.hoverSprite = "take_treasure_button";
		btnCancel.pressedSprite = "take_treasure_button";

		Vector3 posBg = labWinBig.gameObject.transform.localPosition;
		posBg.y = SetCameraSize.CalculateScreenNumber (710, 500);
		labWinBig.transform.localPosition = posBg;

		// Unlike the other two init methods, this one leaves the cancel button and the win sprite
		// active.
		StartCoroutine(StartHudInitCommon());
	}


	//--------------------------------------------------------------------------
	public void BonusHudInitIrish (GameObject aReceiver)
	{
		mReceiver = aReceiver;
		btnCancel.gameObject.SetActive(false);
		sprWin.gameObject.SetActive(false);

        labMinigui = new UILabel[sprMinigui.Length];
		for (int i = 0; i < labMinigui.Length; i++) {
			labMinigui [i] = MyTools.FindObjectReq (sprMinigui [i].gameObject, "labMini").GetComponent<UILabel> ();
			labMinigui [i].text = string.Empty;
			sprMinigui [i].atlas = BottomGui.mInstance.myAtlas;
			sprMinigui [i].spriteName = strMiniguiOpenSpriteName [0];
            if (i < 8)
            {
                // Eight slots of 116 by 71 are spaced 140 apart, from x -490 to 490; slots from
                // the ninth on are hidden.
                sprMinigui[i].gameObject.transform.localPosition = new Vector3(-490 + i * 140, 0, 0);
                sprMinigui[i].SetDimensions(116, 71); 
            }
            else
            {
                sprMinigui[i].gameObject.SetActive(false);
            }
        }
        
        StartCoroutine(StartHudInitCommon());
	}
	//--------------------------------------------------------------------------
	IEnumerator StartHudInitCommon ()
	{
        labWinBig.gameObject.SetActive(false);

        sprBg.atlas = BottomGui.mInstance.myAtlas;
		sprBg.spriteName = strBgSpriteName;
		Vector3 pos = sprBg.gameObject.transform.localPosition;
		// MoveFrom slides the background up from 200 units below into its placed position.
		iTween.MoveFrom (sprBg.gameObject, iTween.Hash ("y", pos.y - 200f, "time", 0.5f,
			"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		yield return new WaitForSeconds (0.5f);

        // The normal bottom bar is only switched off after the half-second slide-in has finished.
        BottomGui.mInstance.AnchorBottom.SetActive(false);

		// 底部工具列
		GameObject goB = MyTools.FindObjectReq (BottomGui.mInstance.gameObject, "goBoostFlyingLittle");
		if (goB != null) {
			goB.SetActive (false);
		}
	}

	// 贏分進度條
	public IEnumerator SetWinLabelWin (int aStartAmount, int aEndAmount)
	{
		// 分成十格
		int mRate = 10;
		// 每一格的幾分
		int mDiff = aStartAmount / mRate;
		// The step uses integer division, so it is a tenth of the start amount rounded toward
		// zero. With a start of 5 the step is 0, and the labels stay at 5 until the final write.
		if (aEndAmount == 0)
		{
			mDiff *= -1;
		}
			
		// Example: a start of 1000 and an end of 3000 give a step of 100, so the labels read 1,100
		// up to 2,000 over about one second and then jump to 3,000. An end of 0 negates the step
		// and counts 900 down to 0.
		int mStartAmount = aStartAmount;
		// 轉動十次
		for (int m = 0; m < mRate; m++)
		{
			mStartAmount += mDiff;
			// When counting down to zero, a step that passes below zero is clamped to 0; when
			// counting up, a value past the end is clamped to the end.
			if (aEndAmount == 0 && mStartAmount < 0)
			{
				mStartAmount = aEndAmount;
			}
			if (aEndAmount > 0 && mStartAmount > aEndAmount)
			{
				mStartAmount = aEndAmount;
			}
			labWin.text = GetRewardString (mStartAmount);
			labWinBig.text = GetRewardString (mStartAmount);
			yield return new WaitForSeconds (0.1f);
		}
			
		// 最後一次十分之十，沒有要進步更顯示，
		// 是為了要修正每次差異過大
		labWin.text = GetRewardString (aEndAmount);
		labWinBig.text = GetRewardString (aEndAmount);
	}

	//--------------------------------------------------------------------------
	public void SetLabel (int aRandomI, int aActAward, string aStrActAward, Color aFontColor, int aBgOpenIndex, int aBgOpenType = 0, float aDelay = 0, int[] aAwards = null)
	{
		int tRandomI = aRandomI;
		// 判斷標籤位置
		if (aRandomI < 0) // 隨機
		{
			// A random free slot is taken from mPlaces and removed from it. This needs
			// BonusHudInit to have filled the list and at least one slot to be left.
			int rtmpI = UnityEngine.Random.Range (0, mPlaces.Count);
			tRandomI = mPlaces [rtmpI];

			mPlaces.RemoveAt (rtmpI);
		}

		// 判斷標籤內容
		string tStrActAward;
		// A negative aActAward means the caller's text is shown as it is; otherwise the amount is
		// formatted by GetRewardString.
		if (aActAward < 0)
		{
			tStrActAward = aStrActAward;
		} else
		{
			tStrActAward = GetRewardString (aActAward);
		}

		// 判斷標籤背景類型-
		if (aBgOpenType == 0) // 依時間開的
        {
			StartCoroutine (StartSetLabel (tRandomI, tStrActAward, aFontColor, 
				strMiniguiOpenSpriteName [aBgOpenIndex], aDelay));
		}
		// 依據資料開的
		else 
		{
			// In this branch aAwards must be non-null, and the slot gets the frame sprite that
			// GetAwardColor picks for this award's rank.
			StartCoroutine (StartSetLabel (tRandomI, tStrActAward, aFontColor, GetAwardColor(aAwards, aActAward, 1), aDelay));
		}
	} // SetLabel

	//--------------------------------------------------------------------------
	// 造成label文字
	// i 標籤格子
	// aStrActAward 獎勵的文字
	// aFontColor 文字顏色
	IEnumerator StartSetLabel (int i, 
		string aStrActAward, 
		Color aFontColor, 
		string aSpriteName, 
		float aDelay
	)
	{
		// Colour, text and sprite change together after the delay, so calls made in one frame with
		// rising delays reveal slots one after another.
		yield return new WaitForSeconds (aDelay);
		labMinigui [i].color = aFontColor;
		labMinigui [i].text = aStrActAward;
		sprMinigui [i].spriteName = aSpriteName;
	}

	//--------------------------------------------------------------------------
	public void SetEndLabel (int[] aAwards, int aActAward)
	{
		for (int i = 0; i < labMinigui.Length; i++)
		{
			// A slot counts as matching when its text equals the formatted award, so a slot filled
			// with custom text is dimmed unless it matches that string.
			if (labMinigui[i].text != GetRewardString(aActAward))
			{
				// Slots that match keep full alpha, so the winning award stands out while the
				// others drop to half opacity.
				sprMinigui [i].alpha = 0.5f;
			}
		}
	}


	//--------------------------------------------------------------------------
	// aType 0 背景顏色 , aType 1 外框顏色
	public static string GetAwardColor (int[] aAwards, int aActAward, int aType = 0)
	{
		string[] bgColors = {
				"nutcracker_score_board", 
				"nutcracker_score_board_blue", 
				"nutcracker_score_board_red", 
				"nutcracker_score_board_yellow"
			};
		string[] boardColors = {
				"bottomhud_mini_green", 
				"bottomhud_mini_blue", 
				"bottomhud_mini_red", 
				"bottomhud_mini_yellow"
			}; 

		// The colour index is the number of distinct awards seen before the first occurrence of
		// aActAward. For example, awards {50, 20, 50, 100} with aActAward 100 give 50 and 20, so
		// the index is 2 and the sprite is red.
		int tColorI = 0;
		List<int> tAwards = new List<int> ();
		// Each table has four names, so more than three distinct awards before aActAward would
		// index past the end. If aActAward is absent, every distinct value is counted.
		for (int i = 0; i < aAwards.Length; i++)
		{
			// 獎勵數字，不是目前這項獎勵
			if (aAwards [i] != aActAward)
			{
				// 沒有這個獎勵在list裡面
				if (!tAwards.Contains (aAwards [i]))
				{
					tAwards.Add (aAwards [i]);
					// 顏色+1
					tColorI++;
				}
			}
			// 獎勵數字，是目前這項獎勵
			else 
			{
				break;
			}
		}

		if (aType == 0)
		{
			return bgColors[tColorI];
		}
		else if (aType == 1)
		{
			return boardColors[tColorI];
		}
		// Any aType other than 0 or 1 falls back to the background table.
		return bgColors[tColorI];
	} // GetAwardColor

	//--------------------------------------------------------------------------

	public static string GetRewardString (int aRewardValue)
	{
		// The "#,#" format writes nothing for 0, so zero and negative amounts return "0" here
		// instead.
		if (aRewardValue <= 0)
		{
			return "0";
		}
		else 
		{
			// Digit groups use the current culture's separator, so 1234567 gives "1,234,567" under
			// a culture that groups with commas.
			string tStrReward = aRewardValue.ToString ("#,#");
			return tStrReward;
		}
	} // GetRewardString

	//--------------------------------------------------------------------------
	public void EndMiniGame ()
	{
		labWinBig.gameObject.SetActive (false);

		Vector3 posBg = sprBg.gameObject.transform.localPosition;
		// Slides the background 250 units down, out of view.
		iTween.MoveTo (sprBg.gameObject, iTween.Hash ("y", posBg.y - 250f, "time", 0.5f,
			"easetype", iTween.EaseType.easeInOutSine, "islocal", true));

		if (BottomGui.mInstance != null)
        {
            BottomGui.mInstance.AnchorBottom.SetActive(true);
        }
		// 底部工具列
		GameObject goB = MyTools.FindObjectReq (BottomGui.mInstance.gameObject, "goBoostFlyingLittle");
		if (goB != null) {
			goB.SetActive (true);
		}

		BottomGui.mInstance.SetLabWinToTotalBet ();

		// The 5-second delay gives the half-second slide-out time to finish.
		Destroy (this.gameObject, 5);
	}

	public void OnClickCancel ()
	{
		if (mReceiver != null) {
			// The message is sent with the spelling "OnCLickCancel", so the receiving method must
			// use exactly that name; with no receiver nothing happens.
			mReceiver.SendMessage ("OnCLickCancel", SendMessageOptions.DontRequireReceiver);
		}
	}
}
