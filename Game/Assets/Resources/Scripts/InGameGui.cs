using System.Collections.Generic;
using UnityEngine;

// In-game popup table: one popup at a time (later ones wait in line); it closes on a tap
// or after mShowTime seconds and then tells its receiver "PopUpEnd"(id) or "SystemMessageEnd".
public class InGameGui : MonoBehaviour
{
	/// <summary>
	/// Show sorts popups by the text of these names. Names ending in "FreeSpinEnd", or containing
	/// both "Mini" and "End", get a non-normal state, and Close banks the award offline for those.
	/// Renaming an entry can change that.
	/// </summary>
	public enum PopUpState
	{
		AmazonBigWin, AmazonFreeSpinStart, AmazonFreeSpinEnd, AmazonMiniGameStart, AmazonMiniGameEnd,
		AmazonMiniBananaStart, AmazonMiniBananaEnd, AmazonMiniMultiStart, AmazonMiniMultiEnd,
		CatBigWin, CatFreeSpinStart, CatFreeSpinEnd,
		CatMiniGameBoxesStart, CatMiniGameBoxesEnd, CatMiniGameLustreStart, CatMiniGameLustreEnd,
		CoctailBigWin, CoctailFreeSpinStart, CoctailFreeSpinEnd, CoctailMiniGameStart, CoctailMiniGameEnd,
		DragonBigWin, DragonFreeSpinStart, DragonFreeSpinEnd, DragonMiniGameStart, DragonMiniGameEnd,
		DragonMiniGameStartEggs, DragonMiniGameEndEggs, DragonMiniGameSorry,
		EasterBigWin, EasterFreeSpinStart, EasterFreeSpinEnd, EasterMiniGameStart, EasterMiniGameEnd,
		GardenBigWin, GardenFreeSpinStart, GardenFreeSpinEnd, GardenMiniGameStart, GardenMiniGameEnd,
		HanselBigWin, HanselFreeSpinStart, HanselFreeSpinEnd, HanselMiniGameStart, HanselMiniGameEnd, HanselMiniGameLose,
		IrishBigWin, IrishFreeSpinStart, IrishFreeSpinEnd, IrishMiniGameStart, IrishMiniGameEnd,
		NeonBigWin, NeonFreeSpinStart, NeonFreeSpinEnd, NeonMiniGameStart, NeonMiniGameEnd,
		PastryBigWin, PastryFreeSpinStart, PastryFreeSpinEnd, PastryMiniGameStart, PastryMiniGameEnd,
		SpaBigWin, SpaFreeSpinStart, SpaFreeSpinEnd, SpaMiniGameStart, SpaMiniGameEnd, SpaFreeSpinTutorial,
		TreasureBigWin, TreasureFreeSpinStart, TreasureFreeSpinEnd, TreasureMiniGameStart, TreasureMiniGameEnd, TreasureMiniGameLose,
		ProgressivJackpotWin, WonJackPot = 77 // the id DGame.StartJackpot gives its popup
	}

	public enum MyActualState
	{
		Normal,
		FreeSpinEnd,
		MiniGameEnd
	}

	class PopUp
	{
		public string mTitle;
		public string mText;
		public GameObject mReceiver;
		public int mId;
		public bool mSystem;
	}

	public static InGameGui mInstance;

	public bool mIsPopUpShow;
	public MyActualState mMyActualState = MyActualState.Normal;
	public float mShowTime = 2.0f;

	private List<PopUp> mQueue = new List<PopUp>();
	private GameObject mPanel;
	private float mCnt;

	/// <summary>
	/// Reuses a scene object named "InGameGui" if one exists. Otherwise it creates one beside
	/// BottomGui, so BottomGui.mInstance must already exist in that case.
	/// </summary>
	public static void Create()
	{
		GameObject go = GameObject.Find("InGameGui");
		if (go == null)
		{
			go = new GameObject("InGameGui");
			go.transform.parent = BottomGui.mInstance.transform.parent;
		}
		mInstance = go.GetComponent<InGameGui>();
		if (mInstance == null)
		{
			mInstance = go.AddComponent<InGameGui>();
		}
	}

	/// <summary>
	/// Create must have run first, or mInstance is null. aId comes back to the receiver in its
	/// "PopUpEnd" message.
	/// </summary>
	public static void PopUpTableActivate(PopUpState aState, string aText, GameObject aReceiver, int aId = 1)
	{
		PopUp p = new PopUp();
		p.mTitle = aState.ToString();
		p.mText = aText;
		p.mReceiver = aReceiver;
		p.mId = aId;
		mInstance.Add(p);
	}

	public static void SystemMessageActivate(GameObject aReceiver, string aText)
	{
		PopUp p = new PopUp();
		p.mTitle = "SystemMessage";
		p.mText = aText;
		p.mReceiver = aReceiver;
		p.mSystem = true;
		mInstance.Add(p);
	}

	/// <summary>
	/// Only the head of mQueue is ever on screen. A popup added while another is shown waits its
	/// turn.
	/// </summary>
	private void Add(PopUp aPopUp)
	{
		mQueue.Add(aPopUp);
		if (!mIsPopUpShow)
		{
			Show();
		}
	}

	/// <summary>
	/// Precondition: mQueue is not empty. Examples: "SpaMiniGameEnd" gives MiniGameEnd, while
	/// "HanselMiniGameLose" and "SystemMessage" give Normal.
	/// </summary>
	private void Show()
	{
		PopUp p = mQueue[0];
		// This is tested first, so a name like "SpaFreeSpinEnd" never reaches the Mini/End test.
		if (p.mTitle.EndsWith("FreeSpinEnd"))
		{
			mMyActualState = MyActualState.FreeSpinEnd;
		}
		else if (p.mTitle.Contains("Mini") && p.mTitle.Contains("End"))
		{
			mMyActualState = MyActualState.MiniGameEnd;
		}
		else
		{
			mMyActualState = MyActualState.Normal;
		}

		mPanel = new GameObject(p.mTitle);
		mPanel.transform.parent = transform;
		mPanel.transform.localPosition = Vector3.zero;
		mPanel.layer = gameObject.layer;
		mPanel.AddComponent<UILabel>().text = p.mText;

		mIsPopUpShow = true;
		mCnt = 0;
		Debug.Log("PopUp: " + p.mTitle + " " + p.mText);
	}

	private void Close()
	{
		// The head is removed and the show flag cleared before the receiver hears of it. A popup
		// the receiver queues from its handler is therefore shown at once.
		PopUp p = mQueue[0];
		mQueue.RemoveAt(0);
		Destroy(mPanel);
		mPanel = null;
		mIsPopUpShow = false;

		// offline the award an end popup shows is banked when it closes (the multiplier pays itself: AmazoniaGame)
		int award;
		// Commas are stripped, so "1,250" banks 1250. Empty, non-numeric, zero or negative text
		// banks nothing.
		if (mMyActualState != MyActualState.Normal && !p.mTitle.Contains("Multi") && DGame.IsLocalServer()
			&& int.TryParse(p.mText.Replace(",", ""), out award) && award > 0)
		{
			BottomGui.mInstance.AddCreditsValue(award);
			DGame.mInstance.TriggerAddCoinAnimation();
		}

		if (p.mReceiver != null)
		{
			if (p.mSystem)
			{
				p.mReceiver.SendMessage("SystemMessageEnd", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				p.mReceiver.SendMessage("PopUpEnd", p.mId, SendMessageOptions.DontRequireReceiver);
			}
		}

		// Skipped when a receiver already opened the next popup from its handler, so that popup is
		// not shown twice.
		if (mQueue.Count > 0 && !mIsPopUpShow)
		{
			Show();
		}
	}

	// tap on the popup
	void OnClick()
	{
		if (mIsPopUpShow)
		{
			Close();
		}
	}

	void Update()
	{
		if (mIsPopUpShow)
		{
			// mCnt restarts at 0 in Show. With mShowTime 2 each popup closes after about two
			// seconds unless tapped.
			mCnt += Time.deltaTime;
			if (mCnt >= mShowTime)
			{
				Close();
			}
		}
	}

	void OnDestroy()
	{
		// Clears the static only for the live instance, so destroying a second copy leaves the
		// first reachable.
		if (mInstance == this)
		{
			mInstance = null;
		}
	}
}
