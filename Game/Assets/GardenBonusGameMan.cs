/*
 * Runs a seed-picking bonus round on top of the garden game. BonusGameInit loads the award list
 * and resets the buttons, then Update walks a state machine: a 3-second wait, a start popup,
 * sliding the bottom GUI away and this panel in, and a play phase where each OnClickMiniBonus call
 * reveals the next award. ShowEnd starts the exit: after 2 seconds the panels slide back and an
 * end popup shows prizeAll. After that popup closes and 0.6 seconds pass,
 * BloomingGardenGame.EndBonus is called. PopUpEnd clears mDialogOn, and both popup states wait for
 * that flag. Start must run before BonusGameInit so the sprite and label arrays exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GardenBonusGameMan : MonoBehaviour 
{
	public static GardenBonusGameMan mInstance;
	
	public GameObject mGoBloomingBonus;

	public GameObject AnchorBottom;

    public UIButton[] miniGameButtons;
    UISprite[] miniGameSprSeeds;
    UILabel[] miniGameLabelAward;

    float mTweenTime = 0.5f;
	GameObject mGoBottomGui;
	Vector3 mBottomGuiStartPos;

	/// <summary>
	/// Set by the first pick whose award is zero or less; every later pick then shows an empty
	/// label.
	/// </summary>
	bool mINoMoreAward;
	
	enum BonusGameState
	{
		NOP,
		StartCamera,
		StartDialog,
		PlayBonus,
		ShowEndDialog,
		EndDialog
	}
	
	BonusGameState mState;
	float mCnt;
	/// <summary>
	/// True while a popup opened here is showing; PopUpEnd clears it, and StartDialog and EndDialog
	/// wait for that before they advance.
	/// </summary>
	bool mDialogOn;
	
	int[] mAward;
	int mAwardNdx;
	int prizeAll;
	
	void OnDestroy ()
	{
		mInstance = null;
	}

	void Start () 
	{
		mInstance = this;
		mState = BonusGameState.NOP;
		
		mGoBloomingBonus = GameObject.Find("Blooming_BonusGame");
		
		gameObject.transform.localPosition = new Vector3(0f, -200f, 0f);
	
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
	
		// Scales the bottom anchor to screen width against a 1200-pixel base, e.g. width 600 with
		// pixelSizeAdjustment 1 gives 0.5 + 0.005 = 0.505.
		float scale = (float)Screen.width/1200.0f * root.pixelSizeAdjustment + 0.005f;
		AnchorBottom.transform.localScale = new Vector3(scale, scale, scale);

        // Parallel to miniGameButtons: entry i holds the "sprSeed" sprite and "labAward" label
        // found under button i.
        miniGameSprSeeds = new UISprite[miniGameButtons.Length];
        miniGameLabelAward = new UILabel[miniGameButtons.Length];

        for (int i = 0; i < miniGameButtons.Length; i++)
        {
            miniGameSprSeeds[i] = MyTools.FindObjectReq(miniGameButtons[i].gameObject, "sprSeed").GetComponent<UISprite>();
            miniGameSprSeeds[i].transform.localScale = Vector3.one;
            miniGameLabelAward[i] = MyTools.FindObjectReq(miniGameButtons[i].gameObject, "labAward").GetComponent<UILabel>();
            miniGameLabelAward[i].text = string.Empty;
        }
	}
	
	public void BonusGameInit(GameObject aReceiver)
	{
		mAward = DGame.mInstance.GetBonusArray();
		if(DGame.IsLocalServer ())
		{
			// On a local server the sixth award is forced to 0, so the sixth pick turns on
			// mINoMoreAward.
			mAward[5] = 0;
		}
		
		mAwardNdx = 0;
		prizeAll = 0;
		mINoMoreAward = false;

		for (int i = 0; i < mInstance.miniGameButtons.Length; i++)
		{
			miniGameSprSeeds[i].transform.localScale = Vector3.one;
			// Labels start at scale zero and are grown by ShowLabel after their button is picked.
			miniGameLabelAward[i].transform.localScale = Vector3.zero;
            miniGameLabelAward[i].text = string.Empty;
			miniGameButtons[i].GetComponent<Collider>().enabled = true;

		}
		
		mCnt = 0.0f;
		mState = BonusGameState.StartCamera;
	}
	
	public void OnClickMiniBonus()
	{
		// The button's name must parse as its index into the parallel arrays. Disabling its
		// collider limits each button to one pick.
		int num = int.Parse (UIButton.current.name);
		UIButton.current.GetComponent<Collider>().enabled = false;
		
		var hash = iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true);
		iTween.ScaleTo(miniGameSprSeeds[num].gameObject, hash);
		
		int award = 0;
		// An award is read only while the index is inside the array and at most 6; otherwise this
		// pick counts as 0.
		if(mAward.Length > mAwardNdx && mAwardNdx <= 6)
		{
			award = mAward[mAwardNdx];
		}
		
		// Added even after mINoMoreAward is set; the total is shown in the end popup.
		prizeAll += award;
		
		miniGameLabelAward[num].text = ""+award;
		if (mINoMoreAward)
			miniGameLabelAward[num].text = "";
		
		// With awards 200, 150, 0 the third pick shows a red "0" and sets the flag; later picks
		// get blank white labels.
		if(!mINoMoreAward && award <= 0)
		{
			mINoMoreAward = true;
			miniGameLabelAward[num].text = "0";
			miniGameLabelAward[num].color = Color.red;
		}
		else
		{
			miniGameLabelAward[num].color = Color.white;
		}
		
		StartCoroutine(ShowLabel(num));
		
		// The button's world position goes to the blooming object before DropSeed and
		// SetSeedLevel. With DontRequireReceiver, a message that no script handles is ignored.
		Vector3 pos = MyTools.NGUIToWordPos(BottomGui.mInstance.guiCamera, miniGameButtons[num].gameObject, true, BottomGui.mInstance.AnchorBottom.transform.localScale.x, 90);
		mGoBloomingBonus.SendMessage("SeedPos", pos, SendMessageOptions.DontRequireReceiver);		
		
		mGoBloomingBonus.SendMessage("DropSeed", award, SendMessageOptions.DontRequireReceiver);		
		mGoBloomingBonus.SendMessage("SetSeedLevel", BloomingGardenGame.mInstance.GetBonusLevel(mAward[mAwardNdx]), SendMessageOptions.DontRequireReceiver);		
		
		// Awards follow click order, not which button was clicked.
		mAwardNdx++;
	}
	
	IEnumerator ShowLabel(int aNumb)
	{
		// The award label stays hidden for 3 seconds, then scales up over 0.5 seconds.
		yield return new WaitForSeconds(3.0f);
		var hash = iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true);
		iTween.ScaleTo(miniGameLabelAward[aNumb].gameObject, hash);
	}
	
	public void ShowEnd()
	{
		// PlayBonus does nothing each frame, so this call is the only way out of the play phase.
		mState = BonusGameState.ShowEndDialog;
	     
	}
	
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		switch(mState)
		{
		case BonusGameState.StartCamera:

			mCnt += Time.deltaTime;
			if(mCnt > 3.0f)
			{
				mDialogOn = true;
				InGameGui.PopUpTableActivate(InGameGui.PopUpState.GardenMiniGameStart, "", gameObject);
				mCnt = 0.0f;
				mState = BonusGameState.StartDialog;
			}

			break;
			
		case BonusGameState.StartDialog:
			
			if(!mDialogOn)
			{
				if(mGoBottomGui == null)
				{
					mGoBottomGui = GameObject.Find("BottomGuiBg");
				}
				if(mGoBottomGui != null)
				{
					// The bottom GUI's position is saved before it slides down so ShowEndDialog
					// can tween it back.
					mBottomGuiStartPos = mGoBottomGui.transform.localPosition;
					iTween.MoveTo(mGoBottomGui, iTween.Hash("y", -200, "time", mTweenTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));					
				}
				iTween.MoveTo(this.gameObject, iTween.Hash("y", 90, "time", mTweenTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				
				GameObject fl = MyTools.FindObjectReq (DGame.mInstance.GUIRoot, "goBoostFlyingLittle");
				
				if (fl != null) {
					iTween.ScaleTo(fl, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				}
				
				mCnt = 0.0f;
				mState = BonusGameState.PlayBonus;
			}
			break;
			
		case BonusGameState.PlayBonus:
			
			break;
			
		case BonusGameState.ShowEndDialog:
			
			mCnt += Time.deltaTime;
			// Waits 2 seconds after ShowEnd before restoring the panels and opening the end popup.
			if(mCnt >= 2.0f)
			{
				if(mGoBottomGui != null)
				{
					iTween.MoveTo(mGoBottomGui, iTween.Hash("y", mBottomGuiStartPos.y, "time", mTweenTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));					
				}
				iTween.MoveTo(this.gameObject, iTween.Hash("y", -200, "time", mTweenTime,  "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				
				GameObject fl = MyTools.FindObjectReq (DGame.mInstance.GUIRoot, "goBoostFlyingLittle");
				
				if (fl != null) {
					iTween.ScaleTo(fl, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				}
				
				mDialogOn = true;
				InGameGui.PopUpTableActivate(InGameGui.PopUpState.GardenMiniGameEnd, "" + prizeAll, gameObject);
				mCnt = 0.0f;
				mState = BonusGameState.EndDialog;
			}
			break;
			
		case BonusGameState.EndDialog:
			
			if(!mDialogOn)
			{
				mCnt += Time.deltaTime;
				// EndBonus is called 0.6 seconds after the end popup closes, and the state returns
				// to NOP.
				if(mCnt >= 0.6f)
				{
					BloomingGardenGame.mInstance.EndBonus();
                    mCnt = 0.0f;
                    mState = BonusGameState.NOP;
				}
			}
			
			break;
		}
	}
}
