/*
 * Drives one tutorial popup: TutorialPanelInit picks a layout from the step id, fills its texts,
 * points arrows at the target button and registers a TutorialStep with the TutorialManager. The
 * layouts are indexed by mType (0, 1 or 2) across the parallel inspector arrays, and every later
 * handler reads the same mType and mIdString, so Init must run first. Taps end in
 * OnClickTutBtnHelperTap, OnClickTutBackOk or OnClickTutBackX, which remove arrows and glows and
 * finish the step through TutorialDone. The big debut step runs in two parts:
 * AfterSpinButtonAndReelStopped arms a counter that Update checks before it calls BigDebutPartTwo.
 */
using UnityEngine;
using System.Collections;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.GUI;
using Melnomex.Client.Tutorial;

public class TutorialManPrefab : MonoBehaviour
{
	/// <summary>
	/// Parallel arrays indexed by mType; Init and the arrow code read indices 0, 1 and 2, so each
	/// array needs at least three entries.
	/// </summary>
	public UIPanel[] panTutType;
	public UISprite[] sprBg;
	public UIButton[] btnBg;
	public UIButton[] btnTap;
	public UISprite[] sprTapBg;
	public UILabel[] labTitle;
	public UILabel[] labText;
	public UIButton[] btnOk;
	public UILabel[] labBtnOk;
	public UIButton[] btnX;
	public UILabel[] labAward;
	public GameObject[] goAward;
	public UISprite[] sprAward;
	public UISprite[] sprArrow;
	
	GameObject mGoArrow = null;
	GameObject mGoArrow2 = null;
	GameObject mReceiver = null;
	
	/// <summary>
	/// Set true only by TutorialPanelInit; while false, the close handlers restore lobby map touch
	/// instead of finishing a tutorial step.
	/// </summary>
	bool QuestOrTutorial = false;
	float mTweenTime = 0.5f;
	int mType = 0;
	string mIdString = "";
	int mWichQuest = 0;
	/// <summary>
	/// Big debut part-two state: -1 means idle, 1 means armed after the first spin, and higher
	/// values count qualifying frames in Update.
	/// </summary>
	int mIsNeedBigDebutPartTwo = -1;
	/// <summary>
	/// While true the prefab arrow stays visible; when false the in-panel sprArrow is positioned
	/// instead and the prefab arrow is hidden.
	/// </summary>
	bool isOldArrow = true;
	bool mIsActQuest = false;
	TutoFix.ButtonName mTutoButtonName;
	/// <summary>
	/// Depth of the boosts button background before Init raised it by 4, restored when the boosts
	/// tap is handled.
	/// </summary>
	int boostOldDepth = 0;
	
	TutorialStep mTutorialstep = null;

	/// <summary>
	/// Walks the hierarchy depth-first and puts every descendant (not the root itself) on layer 30
	/// when tut is true, or layer 8 otherwise.
	/// </summary>
	public static GameObject FindObjectReqAndSetLayer(GameObject aObject, bool tut)
	{	
		foreach (Transform t in aObject.transform) 
		{
			t.gameObject.layer = tut? 30: 8;
			GameObject lObj = FindObjectReqAndSetLayer(t.gameObject, tut);
			if(lObj != null)
			{
				lObj.gameObject.layer = tut? 30: 8;
			}
		}
		return null;
	}		
	
	/// <summary>
	/// Clears any map blocking first, so only the tutorial_map branch leaves it on. mType is reset
	/// to 0 before the id is matched; an id matching no branch keeps layout 0. Every branch must
	/// set mType before SetBtnBgColor, which colours btnBg[mType].
	/// </summary>
	public void TutorialPanelInit(GameObject aReceiver, string aId)
	{
		mIsNeedBigDebutPartTwo = -1;
		TutorialManagerPrinotor.mMapBlockForTutorial = false;
		LobbyMapGuiTouch.mMapBlockForTutorial = false;
		
		QuestOrTutorial = true;
		mReceiver = aReceiver;
		mIdString = aId;
		mType = 0;
		if (btnTap[mType] != null)
		{
			btnTap[mType].gameObject.SetActive(false);
		}
		sprBg[mType].gameObject.transform.localPosition = Vector3.zero;
		if (sprArrow[1] != null)
		{
			sprArrow[1].gameObject.SetActive(false);
		}
		if (sprArrow[2] != null)
		{
			sprArrow[2].gameObject.SetActive(false);
		}

		// Big debut: layout 2 with the Spin button highlighted. BottomGui glow and background
		// sizing are skipped when BottomGui.mInstance is null.
		if(string.Equals(mIdString, "tutorial_big_debut_complete"))
		{
			TutorialManagerPrinotor.mInstance.SetLobbyHandler();
			
			FindObjectReqAndSetLayer(gameObject, true);
			mType = 2;
			labTitle[mType].text = "Big Debut";
			labText[mType].text = "Welcome to the set. Tap the Spin button to play!";
			labText[mType].text += "\n\nWhenever you'd like to play a different game, go back to the lobby!";
			mTutoButtonName = TutoFix.ButtonName.SpinButton;
			// StartCoroutine runs the coroutine up to its first yield at once, so the tap target
			// and arrow are placed before Init continues.
			StartCoroutine(HighlightedButtonTapHack());
			if(BottomGui.mInstance != null)
			{
				BottomGui.mInstance.sprTutSpinGlow.gameObject.SetActive(true);
				BottomGui.mInstance.sprTutBg.gameObject.SetActive(true);
				GameObject lBgG = MyTools.FindObjectReq(btnBg[mType].gameObject, "Background");
				lBgG.GetComponent<UISprite>().SetDimensions(1600, 300);
				lBgG.transform.localPosition = new Vector3(0, 470, 0);
				Color lColor = new Color(1, 1, 1, 0.4f);
				SetBtnBgColor(lColor);
			}		
		}
		else if(string.Equals(mIdString, "tutorial_map"))
		{
			TutorialManagerPrinotor.mMapBlockForTutorial = true;
			LobbyMapGuiTouch.mMapBlockForTutorial = true;
			LobbyMapQuest.SetCameraFixForTutorial();
			FindObjectReqAndSetLayer(gameObject, false);
			mType = 2;
			labTitle[mType].text = "Welcome to LA";
			labText[mType].text = "Isn't this a fantastic town?! When you see a golden star, tap on it for information about your next job. Gold stars will indicate jobs you have completed.";
			
			btnTap[mType].gameObject.SetActive(true);			
			Vector3 pos = new Vector3(-410, -20, 0);
	        btnTap[mType].gameObject.transform.localPosition = pos;

			mGoArrow = MyTools.AddChildPrefab(transform.parent.gameObject, "Prefabs/TutorialArrow");
			pos.y += 130;
			mGoArrow.transform.localPosition = pos;
	        mGoArrow.transform.localEulerAngles = new Vector3(0, 0, 90);
			NGUITools.BringForward(mGoArrow);
			
			Color lColor = new Color(1, 1, 1, 0.3f);
			SetBtnBgColor(lColor);
		}
		else if(string.Equals(mIdString, "tutorial_boosts"))
		{
			FindObjectReqAndSetLayer(gameObject, true);
			mType = 1;
			labTitle[mType].text = "Going Big!";
			labText[mType].text = "You can use boosts to increase your winnings or experience as you play. Tap here to see your boosts.";
			mTutoButtonName = TutoFix.ButtonName.BoostButton;
			StartCoroutine(HighlightedButtonTapHack());
			if(BottomGui.mInstance != null)
			{
				BottomGui.mInstance.sprTutBoostGlow.gameObject.SetActive(true);
			}
			BottomGui.mInstance.sprTutBg.gameObject.SetActive(true);
			GameObject lBgG = MyTools.FindObjectReq(btnBg[mType].gameObject, "Background");
			lBgG.GetComponent<UISprite>().SetDimensions(1600, 300);
			lBgG.transform.localPosition = new Vector3(0, 470, 0);
			Color lColor = new Color(1, 1, 1, 0.4f);
			SetBtnBgColor(lColor);
			
			GameObject lShareBg = MyTools.FindObjectReq(BottomGui.mInstance.btnBoosts.gameObject, "Background");
			boostOldDepth = lShareBg.GetComponent<UISprite>().depth;
			lShareBg.GetComponent<UISprite>().depth = boostOldDepth + 4;
		}
		else if(string.Equals(mIdString, "tutorial_using_the_boost"))
		{
			FindObjectReqAndSetLayer(gameObject, true);
			mType = 1;
			labTitle[mType].text = "Going Big!";
			labText[mType].text = "You've got a 10% coin boost! Tap it now and increase your winnings by 10% for the next 20 seconds. Spin as many times as you can to make the most of it!";
			mTutoButtonName = TutoFix.ButtonName.BoostPanelButton;
			StartCoroutine(HighlightedButtonTapHack());
			sprBg[mType].gameObject.transform.localPosition = new Vector3(170, -130, 0);
			BottomGui.mInstance.sprTutBg.gameObject.SetActive(true);
			GameObject lBgG = MyTools.FindObjectReq(btnBg[mType].gameObject, "Background");
			lBgG.GetComponent<UISprite>().SetDimensions(1600, 300);
			lBgG.transform.localPosition = new Vector3(0, 470, 0);
			Color lColor = new Color(1, 1, 1, 0.4f);
			SetBtnBgColor(lColor);
		}
		
		// Any open modal panel is removed before this popup is brought forward, so the tutorial
		// ends up on top.
		GUIManager lGUIManager = ContextResolver.Resolve<GUIManager>();
		lGUIManager.RemoveTopModalPanel(true);
		NGUITools.BringForward(gameObject);

		if (btnX[mType] != null)
		{
			btnX[mType].gameObject.SetActive(false);
		}
		// All layouts are disabled, then only the chosen one is enabled.
		for (int i = 0; i < panTutType.Length; i++)
		{
			panTutType[i].gameObject.SetActive(false);
		}
		panTutType[mType].gameObject.SetActive(true);
		
		// Starts at zero scale so TweenScale grows the panel in over mTweenTime seconds (0.5 by
		// default).
		sprBg[mType].gameObject.transform.localScale = Vector3.zero;
		if(string.Equals(mIdString, "tutorial_using_the_boost"))
		{
			TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0.7f, 0.7f, 0.7f));
		}
		else
		{
			TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(1, 1, 1));
		}

		// Registers the step last, once the layout is fully set up; the string concatenation
		// passes aId as a string.
		TutorialFromSG(""+aId);
	}
	
	/// <summary>
	/// Places the invisible tap catcher and the guide arrow over the button named by
	/// mTutoButtonName. All work happens before the single yield.
	/// </summary>
	IEnumerator HighlightedButtonTapHack()
	{
		if (btnOk[mType] != null)
		{
			btnOk[mType].gameObject.SetActive(false);
		}
		if (btnTap[mType] != null)
		{
			btnTap[mType].gameObject.SetActive(true);
		}
		
		GameObject butt = null;
		butt = TutoFix.FindButton(mTutoButtonName);

		Vector3 pos = Vector3.zero;
		Vector2 size = Vector2.zero;
		Vector2 center = Vector2.zero;
		TutoFix.GetButtonInfo(butt, ref pos, ref size, ref center);		
		Vector3 localPos = Vector3.zero;
		TutoFix.GetButtonLocalPosition(butt, ref localPos);
		// Vertical placement comes from the world position given by GetButtonInfo, and x from the
		// button's local position. Using-the-boost adds the boosts panel's x offset because that
		// button sits inside panelBoosts.
		pos.x = localPos.x;
        btnTap[mType].gameObject.transform.position = pos;

        Vector3 actLocalPos = btnTap[mType].gameObject.transform.localPosition;
		actLocalPos.x =	localPos.x;
		if(string.Equals(mIdString, "tutorial_using_the_boost"))
		{
			GameObject tmpBoost = GameObject.Find("panelBoosts");
			actLocalPos.x = actLocalPos.x + tmpBoost.transform.localPosition.x;
		}
		btnTap[mType].gameObject.transform.localPosition = actLocalPos;
		
		if (sprTapBg[mType] != null)
		{
			// The tap background takes the button's size but is moved far off-screen, to x 9999.
			sprTapBg[mType].SetDimensions((int)size.x, (int)size.y);
        	sprTapBg[mType].gameObject.transform.localPosition = new Vector3(9999, 0, 0);
		}		
 		
 		GameObject goParent = new GameObject();
		if(string.Equals(mIdString, "tutorial_big_debut_complete"))
		{
			goParent = GameObject.Find("btnSpin");
			size *= 2;
		}
		else if(string.Equals(mIdString, "tutorial_boosts"))
		{
			goParent = GameObject.Find("btnBoosts");
			size *= 2;
		}		
		else if(string.Equals(mIdString, "tutorial_using_the_boost"))
		{
			goParent = GameObject.Find("tutplusPrefabs/BoostsSubPanelCoins0");
		}		
        // The 3000 x 3000 collider lets the tap catcher take touches across the whole screen, not
        // only over the button.
        btnTap[mType].gameObject.GetComponent<BoxCollider>().size =  new Vector2(3000,3000);
        // The arrow is parented to the target button, so its offsets are relative to the button:
        // +85 up for using-the-boost, +140 for the old arrow, +100 otherwise, always +4 right,
        // rotated 90 degrees.
        mGoArrow = MyTools.AddChildPrefab(goParent, "Prefabs/TutorialArrow");	
        Vector3 actPosArrow = mGoArrow.transform.localPosition;
		if(string.Equals(mIdString, "tutorial_using_the_boost"))
		{
			actPosArrow.y += 85;
		}
		else if(isOldArrow)
		{
			actPosArrow.y += 140;
		}
		else
		{
			actPosArrow.y += 100;
		}
		actPosArrow.x += 4;
		mGoArrow.transform.localPosition = actPosArrow;
        mGoArrow.transform.localEulerAngles = new Vector3(0, 0, 90);

		if(string.Equals(mIdString, "tutorial_big_debut_complete"))
		{
			mGoArrow2 = MyTools.AddChildPrefab(goParent, "Prefabs/TutorialArrow");
			GameObject lBottom = GameObject.Find("AnchorBottom");
			// A second arrow is added for big debut only, rotated 270 degrees. Example: button at
			// local (100, 50) with an AnchorBottom y scale of 1 gives (-210, 530).
			mGoArrow2.transform.localPosition = new Vector3(-2.1f * goParent.transform.localPosition.x, (580 -  goParent.transform.localPosition.y)/lBottom.transform.localScale.y, 0);
	        mGoArrow2.transform.localEulerAngles = new Vector3(0, 0, 270);
		}

		if (sprArrow[mType] != null)
		{
			sprArrow[mType].gameObject.SetActive(false);
		}
		// The new-arrow path copies the prefab arrow's world position into sprArrow, then
		// recomputes x from the button's local x. It scales by Screen.width / 1200 times the
		// root's pixelSizeAdjustment; a 2400 px screen with adjustment 1 and button x 150 gives x
		// 300.
		if(!isOldArrow)
		{
			if(string.Equals(mIdString, "tutorial_big_debut_complete") ||
				string.Equals(mIdString, "tutorial_boosts") || 
				string.Equals(mIdString, "tutorial_using_the_boost"))
			{
				if (sprArrow[mType] != null)
				{
					sprArrow[mType].gameObject.SetActive(true);
				}
		        sprArrow[mType].gameObject.transform.position = mGoArrow.transform.position;
				Vector3 mypos = sprArrow[mType].gameObject.transform.localPosition;
				UIRoot root = NGUITools.FindInParents<UIRoot>(GameObject.Find ("BottomGui"));
				float mSize = ((float)Screen.width / 1200f) * root.pixelSizeAdjustment;
				mypos.x = goParent.transform.localPosition.x * mSize;
				if(string.Equals(mIdString, "tutorial_using_the_boost"))
				{
					GameObject tmpBoost = GameObject.Find("panelBoosts");
					mypos.x = mypos.x + tmpBoost.transform.localPosition.x;
				}
				
		        sprArrow[mType].gameObject.transform.localPosition = mypos;
				sprArrow[mType].gameObject.AddComponent<TutorialArrow>();
			}
			// With the new arrow style the prefab arrow stays alive but hidden, so the close
			// handlers can still destroy it.
			mGoArrow.SetActive(false);
		}		
		NGUITools.BringForward(mGoArrow);
		
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Wraps this popup in a TutorialStep; the manager later calls FinishCallback once the step is
	/// finished.
	/// </summary>
	void TutorialFromSG(string tutName)
	{
		mTutorialstep = new TutorialStep();
		mTutorialstep.Name = tutName;
		mTutorialstep.ActiveCallback = ActiveCallback;
		mTutorialstep.FinishCallback = FinishCallback;
		ContextResolver.Resolve<TutorialManager>().ShowStep(mTutorialstep);
	}
	/// <summary>
	/// Cleanup on finish: removes both arrows, hides the current sprArrow and the BottomGui
	/// tutorial background.
	/// </summary>
	void FinishCallback()
	{
 		if (mGoArrow != null)
 		{
			Destroy (mGoArrow);
		}
		
		if (mGoArrow2 != null)
 		{
			Destroy (mGoArrow2);
		}
		if (sprArrow[mType] != null)
		{
			sprArrow[mType].gameObject.SetActive(false);
		}	
		if(BottomGui.mInstance != null) 
		{
			BottomGui.mInstance.sprTutBg.gameObject.SetActive(false);
		}
	}
	
	void ActiveCallback(TutorialStep aStep)
	{
	}
	
	
	/// <summary>
	/// Finishing the step needs mTutorialstep, which only TutorialPanelInit creates.
	/// </summary>
	void TutorialDone()
	{
		mTutorialstep.Finish();
	}

 	/// <summary>
 	/// Close handler: undoes map blocking and glows and removes arrows and the tap catcher. For a
 	/// tutorial it finishes the step, shrinks the panel and destroys it after the tween time. It
 	/// also flags the boosts tutorial when the manager still needs it.
 	/// </summary>
 	public void OnClickTutBackX()
  	{
		TutorialManagerPrinotor.mMapBlockForTutorial = false;
		LobbyMapGuiTouch.mMapBlockForTutorial = false;
		if(BottomGui.mInstance != null)
		{
			BottomGui.mInstance.sprTutSpinGlow.gameObject.SetActive(false);
			BottomGui.mInstance.sprTutBoostGlow.gameObject.SetActive(false);
		}
 		if (mGoArrow != null)
 		{
			Destroy (mGoArrow);
		}
		if (mGoArrow2 != null)
 		{
			Destroy (mGoArrow2);
		}	
		
		if (sprArrow[mType] != null)
		{
			sprArrow[mType].gameObject.SetActive(false);
		}		
		
		if (btnTap[mType] != null)
		{
			btnTap[mType].gameObject.SetActive(false);
		}
		if (QuestOrTutorial)
		{
			TutorialDone();			
        	TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0, 0, 0));
        	Destroy (gameObject, mTweenTime);
			if(TutorialManagerPrinotor.mInstance.IsNeedTutorial("tutorial_boosts") && BottomGui.mInstance != null)
			{
				BottomGui.mInstance.mIsNeedBoostTutorial = true;
			}
			if(BottomGui.mInstance != null)
			{
				BottomGui.mInstance.AutoSpinStop(true);	
			}			
		}	
		else
		{
			LobbyMapQuest.mInstance.mIsStarTouch = true;
			LobbyMapGuiTouch.SetIsTouch(true);
			LobbyMapGui.mInstance.StartCoroutine(LobbyMapGui.mInstance.SetTouchTrue());
        	TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0, 0, 0));
        	Destroy (gameObject, mTweenTime);
		}
 	}
	
	/// <summary>
	/// OK handler: unlike the X handler, it shrinks and destroys the panel only for big debut. For
	/// other steps the object stays and only the step is finished.
	/// </summary>
	public void OnClickTutBackOk() 
  	{
		TutorialManagerPrinotor.mMapBlockForTutorial = false;
		LobbyMapGuiTouch.mMapBlockForTutorial = false;
		if(BottomGui.mInstance != null)
		{
			BottomGui.mInstance.sprTutSpinGlow.gameObject.SetActive(false);
			BottomGui.mInstance.sprTutBoostGlow.gameObject.SetActive(false);
		}
 		if (mGoArrow != null)
 		{
			Destroy (mGoArrow);
		}
		if (mGoArrow2 != null)
 		{
			Destroy (mGoArrow2);
		}	
		
		if (sprArrow[mType] != null)
		{
			sprArrow[mType].gameObject.SetActive(false);
		}	

		if (QuestOrTutorial)
		{
			TutorialDone();			
			if(string.Equals(mIdString, "tutorial_big_debut_complete"))
			{
       			TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0, 0, 0));
        		Destroy (gameObject, mTweenTime);
			}
			if(BottomGui.mInstance != null)
			{
				BottomGui.mInstance.AutoSpinStop(true);	
			}
		}	
		else
		{
			LobbyMapQuest.mInstance.mIsStarTouch = true;
			LobbyMapGuiTouch.SetIsTouch(true);
			LobbyMapGui.mInstance.StartCoroutine(LobbyMapGui.mInstance.SetTouchTrue());
        	TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0, 0, 0));
        	Destroy (gameObject, mTweenTime);			
		}
	}	
	
	/// <summary>
	/// Handles a tap on the highlighted button. The tap catcher is moved to x 99999 rather than
	/// disabled, and the action for the tapped button is then run by hand.
	/// </summary>
	public void OnClickTutBtnHelperTap()
	{
 		if (mGoArrow != null)
 		{
			Destroy (mGoArrow);
		}
		if (mGoArrow2 != null)
 		{
			Destroy (mGoArrow2);
		}
		if (sprArrow[mType] != null)
		{
			sprArrow[mType].gameObject.SetActive(false);
		}	
		
		btnTap[mType].gameObject.transform.position = new Vector3(99999, 0, 0);
		
		if(BottomGui.mInstance != null)
		{
			BottomGui.mInstance.sprTutSpinGlow.gameObject.SetActive(false);
			BottomGui.mInstance.sprTutBoostGlow.gameObject.SetActive(false);
		}
		
		// Big debut: presses Spin for the player and hides the popup by shrinking it and making
		// its background fully transparent. The step stays open until part two's Done button.
		if(string.Equals(mIdString, "tutorial_big_debut_complete"))
		{
			BottomGui.mInstance.OnClickSpinButtom();
			TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0, 0, 0));
			Color lColor = new Color(1, 1, 1, 0);
			SetBtnBgColor(lColor);
			GameObject lBgG = MyTools.FindObjectReq(btnBg[mType].gameObject, "Background");
			lBgG.GetComponent<UISprite>().spriteName = string.Empty;
			BottomGui.mInstance.sprTutBg.gameObject.SetActive(false);
		}
		else if(string.Equals(mIdString, "tutorial_map"))
		{
		}
		else if(string.Equals(mIdString, "tutorial_boosts"))
		{
			GameObject lShareBg = MyTools.FindObjectReq(BottomGui.mInstance.btnBoosts.gameObject, "Background");
			lShareBg.GetComponent<UISprite>().depth = boostOldDepth;
			BottomGui.mInstance.mTutNeedGlow = true;
			BottomGui.mInstance.OnClickBoosts();
			BottomGui.mInstance.mBoostsPanel.GetComponent<TF_PWPanel>().OnTWPressed(0);
			TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(0, 0, 0));
			TutorialManagerPrinotor.mInstance.StartCoroutine(TutorialManagerPrinotor.mInstance.TutorialPlayDelay(gameObject, "tutorial_using_the_boost", 1.2f));
		}		
		else if(string.Equals(mIdString, "tutorial_using_the_boost"))
		{
			BottomGui.mInstance.mBoostsPanel.GetComponent<TF_PWPanel>().OnTWPressed(100);
			if(BottomGui.mInstance != null)
			{
				BottomGui.mInstance.AutoSpinStop(true);	
			}
			GameObject tmp = GameObject.Find("tutplusPrefabs/BoostsSubPanelCoins0");
			if (tmp != null)
			{
				Destroy(tmp);
			}
			Destroy(gameObject);
		}
		
		// Big debut is excluded because its step is finished later by OnClickTutBackOk after part
		// two.
		if(!string.Equals(mIdString, "tutorial_big_debut_complete"))
		{
			TutorialDone();			
		}
	}
	
	void StartButton()
	{
		GameObject butt = TutoFix.FindButton(mTutoButtonName);
		if (butt != null) 
		{
			TutoFix.ActivateButton(butt);
		}
	}	
	
	/// <summary>
	/// Switches the open big-debut popup from layout 2 to layout 1 as a reward message with a Done
	/// button. Both tap catchers get zero scale, and mType changes before the texts and colour are
	/// applied.
	/// </summary>
	void BigDebutPartTwo()
	{
		if(BottomGui.mInstance != null)
		{
			BottomGui.mInstance.sprTutSpinGlow.gameObject.SetActive(false);
			BottomGui.mInstance.sprTutBoostGlow.gameObject.SetActive(false);
		}
		btnTap[mType].gameObject.transform.localScale =  Vector3.zero;
		mType = 1;
		btnTap[mType].gameObject.transform.localScale =  Vector3.zero;
		if (sprArrow[mType] != null)
		{
			sprArrow[mType].gameObject.SetActive(false);
		}		
		labTitle[mType].text =  "Big Debut";
		labText[mType].text = "Great job! You've finished your first filming. Keep it up and you'll be a star!";
		goAward[mType].SetActive(true);
		labBtnOk[mType].text = "Done";
		btnOk[mType].gameObject.SetActive(true);	
		
		GUIManager lGUIManager = ContextResolver.Resolve<GUIManager>();
		lGUIManager.RemoveTopModalPanel(true);
		
		NGUITools.BringForward(gameObject);

		for (int i = 0; i < panTutType.Length; i++)
		{
			panTutType[i].gameObject.SetActive(false);
		}
		panTutType[mType].gameObject.SetActive(true);
		sprBg[mType].gameObject.transform.localScale = Vector3.zero;
		sprBg[mType].gameObject.transform.localPosition = Vector3.zero;
		TweenScale.Begin (sprBg[mType].gameObject, mTweenTime, new Vector3(1, 1, 1));
		Color lColor = btnBg[mType].defaultColor;
		lColor.a = 0.5f;
		SetBtnBgColor(lColor);
	}	
	
	/// <summary>
	/// The same colour goes into default, hover and pressed so the background tint does not change
	/// on touch. It is also set on the Background sprite directly. It uses the current mType.
	/// </summary>
	void SetBtnBgColor(Color aCol)
	{
		btnBg[mType].defaultColor = aCol;
		btnBg[mType].hover = aCol;
		btnBg[mType].pressed = aCol;
		GameObject lBgG = MyTools.FindObjectReq(btnBg[mType].gameObject, "Background");
		lBgG.GetComponent<UISprite>().color = aCol;
	}
	
	/// <summary>
	/// Called once the spin and reels stop. For big debut it arms the part-two counter and hides
	/// the overlay so the result can be seen.
	/// </summary>
	public void AfterSpinButtonAndReelStopped()
	{
		if(string.Equals(mIdString, "tutorial_big_debut_complete"))
		{
			mIsNeedBigDebutPartTwo = 1;
			btnBg[mType].gameObject.SetActive(false);	
			BottomGui.mInstance.sprTutBg.gameObject.SetActive(false);
		}
	}
	
	void Update()
	{
		// The counter advances only on frames with BottomGui in Normal spin state and no in-game
		// popup. From 1 it goes to 2, then 3; at 3 it passes the > 2 check on the second
		// qualifying frame. Resetting to -1 makes part two run once.
		if(mIsNeedBigDebutPartTwo > 0 && BottomGui.mInstance != null && BottomGui.mInstance.mSpinState == BottomGui.SpinState.Normal && InGameGui.mInstance.mIsPopUpShow == false)
		{
			mIsNeedBigDebutPartTwo++;
			if(mIsNeedBigDebutPartTwo > 2)
			{
				btnBg[mType].gameObject.SetActive(true);	
				mIsNeedBigDebutPartTwo = -1;
				BigDebutPartTwo();
			}
		}
	}

 	void Start()
  	{
    }
}
