/*
 * Runs a box-opening bonus round as a per-frame state machine. MiniGamePreInit builds the first of
 * up to six box holders, and MiniGameInit loads the award list and shows the start popup. After
 * that, Update steps through states on mCnt timers while ColliderClicked scores each box click. A
 * click that matches the previous award adds to the total. A different positive award slides a new
 * holder in through a camera and crank sequence, and a zero, negative or missing award ends the
 * round. PopUpEnd clears mDialogOn, which is what lets the dialog states advance.
 */
using UnityEngine;

public class PastryBonusGameMan : MonoBehaviour
{
	/// <summary>
	/// NOP and PlayBonus do nothing in Update; PlayBonus waits for ColliderClicked to move the
	/// state on.
	/// </summary>
	private enum BonusGameState
	{
		NOP,
		StartDialog,
		StartPlay,
		PlayBonus,
		NewDoboz,
		NewDobozAnim1,
		NewDobozAnim2,
		ShowEndDialog,
		EndDialog,
		EndCamera,
		EndBonus
	}
	
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null before Start has run.
	/// </summary>
	public static PastryBonusGameMan mInstance = null;
	public GameObject mGoMachineCrank = null;
	public GameObject mGoMachineDoor = null;

	/// <summary>
	/// Indexed by holder number modulo its length, so the materials repeat once the number of
	/// holders exceeds the number of materials.
	/// </summary>
	public Material[] matDobozok = null;
	
	// public hozzarendelt cuccok:
	public GameObject mMainGameWhole = null;
	public GameObject mMiniGameWholeRoom = null;
	
	public GameObject LabelRoot = null;

	/// <summary>
	/// The door is raised by this amount when play continues and lowered by the same amount in
	/// NewDobozAnim2, which returns it to its start height.
	/// </summary>
	private float mDoorMoveValue = 1.6f;
	public float cameraTimeThere = 1.0f;
	public float cameraTimeBack = 1.0f;
	
	/// <summary>
	/// Used as the slide duration for a holder both coming in and leaving, and in StartPlay as the
	/// base for the wait before clicks are enabled.
	/// </summary>
	private float mTweenTime = 4.0f;
	/// <summary>
	/// Replaced by OpenDoboz with the open clip length plus 0.8s; NewDoboz and ShowEndDialog wait
	/// this long.
	/// </summary>
	private float mAnimEndTime = 1.0f;
	
	private GameObject[] mGoLabs = null;
	
	private GameObject[] mGoDobozokHelye = null;
	private GameObject[] mGoDobozok = null;
	
	/// <summary>
	/// Index of the current holder, from 0 to 5; it also selects the pastry shown by OpenDoboz.
	/// </summary>
	private int mActPlace = 0;
	private BonusGameState mState = BonusGameState.NOP;
	
	/// <summary>
	/// Awards are consumed in order, and mActAwardCount only advances on a matching award.
	/// </summary>
	private int[] mAward = null;
	private int mActAwardValue = 0;
	private int mActAwardCount = 0;
	
	/// <summary>
	/// Award the next click must equal to count as a win; it starts as mAward[0], so the first
	/// click always wins when that entry is positive.
	/// </summary>
	private int mPrevAward = 0;
	
	/// <summary>
	/// Shared timer for each state, reset to 0 at every transition.
	/// </summary>
	private float mCnt = 0f;
	private bool mDialogOn = false;

	
	void OnDestroy()
	{
		mInstance = null;
	}
	
	// Use this for initialization
	void Start ()
	{		
		mInstance = this;
		mState = BonusGameState.NOP;
		mMiniGameWholeRoom.SetActive(false);
	}

	public void MiniGameEnd()
	{
		mMiniGameWholeRoom.SetActive(false);
		
		for (int i=0; i<mGoDobozok.Length; ++i)
		{
			if (mGoDobozok[i] != null)
				Destroy(mGoDobozok[i]);
		}
		
		for (int i=0; i<mGoDobozokHelye.Length; ++i)
		{
			if (mGoDobozokHelye[i] != null)
				Destroy(mGoDobozokHelye[i]);
		}
	}
	
	/// <summary>
	/// Must run before the start popup closes, because the StartDialog state calls SetGosCollider
	/// on the boxes built here.
	/// </summary>
	public void MiniGamePreInit()
	{
		mMiniGameWholeRoom.SetActive(true);

		mGoDobozokHelye = new GameObject[6];
		mGoDobozok = new GameObject[9];
		
		mGoLabs = new GameObject[9];
		
		mActPlace = 0;
		ActualGosCreate(mActPlace);
	}
	
	/// <summary>
	/// Places a new holder at local z 58 and builds nine boxes at its pos1 to pos9 children, tinted
	/// by holder number, for example material 1 of 3 for holder 4. Colliders stay off while the
	/// holder slides to z 38.5 over mTweenTime.
	/// </summary>
	private void ActualGosCreate(int anActPlace)
	{
		// dobozok helye:
		mGoDobozokHelye[anActPlace] = MyTools.AddChildPrefab(this.gameObject, "Prefabs/KinyithatoDobozHelyPrefab");
		mGoDobozokHelye[anActPlace].transform.localPosition = new Vector3(11.47f, 2.2f, 58.0f);
		
		// dobozok:
		for (int i=0; i<mGoDobozok.Length; ++i)
		{
			GameObject dest = MyTools.FindObjectReq(mGoDobozokHelye[anActPlace], "pos"+(i+1));

			mGoDobozok[i] = MyTools.AddChildPrefab(mGoDobozokHelye[anActPlace], "Doboz/KinyithatoDoboz_Prefab");
			mGoDobozok[i].transform.localPosition = dest.transform.localPosition;
			mGoDobozok[i].transform.localEulerAngles = new Vector3(0, -90, 0);
			mGoDobozok[i].transform.localScale = new Vector3(2, 2, 2);
			mGoDobozok[i].GetComponent<Animation>().Play("closed");

			// The Id is the box index that ColliderClicked receives, and it also indexes
			// mGoDobozok and mGoLabs.
			ColliderClicked cl = mGoDobozok[i].AddComponent<ColliderClicked>();
			cl.Id = i;
			cl.Receiver = this.gameObject;

			GameObject gg = MyTools.FindObjectReq(mGoDobozok[i], "doboz");				
			gg.gameObject.GetComponent<Renderer>().material = matDobozok[anActPlace % matDobozok.Length];
			
			GameObject hh = MyTools.FindObjectReq(mGoDobozok[i], "dobozteto");
			hh.gameObject.GetComponent<Renderer>().material = matDobozok[anActPlace % matDobozok.Length];
		}

		SetGosCollider(false);
		iTween.MoveTo(mGoDobozokHelye[anActPlace], iTween.Hash("z", 38.5f, "time", mTweenTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
	}
	
	private void SetGosCollider(bool b)
	{
		for (int i=0; i<mGoDobozok.Length; ++i)
		{
			mGoDobozok[i].GetComponent<Collider>().enabled = b;
		}
	}
	
	public void MiniGameInit()
	{
		mActAwardCount = 0;
		mActAwardValue = 0;
		
		// With the local-server values below, the clicks go 111 (win), 222 (continue), then 222,
		// 222, 222 (wins), 333 (continue), 333 (win), 0 (End), for a total of 111+666+333 = 1110.
		mAward = DGame.mInstance.GetBonusArray();

		if (DGame.IsLocalServer())
		{
			mAward[0] = 111;
			mAward[1] = 222;
			mAward[2] = 222;
			mAward[3] = 222;
			mAward[4] = 333;
			mAward[5] = 0;
			mAward[6] = 444;
			mAward[7] = 555;
			mAward[8] = 666;
			mAward[9] = 777;
			mAward[10] = 888;
			mAward[11] = 0;
		}

		mPrevAward = mAward[0];
		
		mDialogOn = true;
		InGameGui.PopUpTableActivate(InGameGui.PopUpState.PastryMiniGameStart, string.Empty, this.gameObject, 1);
		
		mMainGameWhole.SetActive(false);

		mCnt = 0f;
		mState = BonusGameState.StartDialog;
	}
	
	/// <summary>
	/// Disables only the clicked box first, so the other boxes stay clickable after a win.
	/// </summary>
	public void ColliderClicked(int aId)
	{
		mGoDobozok[aId].GetComponent<Collider>().enabled = false;
		
		// A value of -1 means the award list is used up, and it takes the End branch because it is
		// not positive.
		int award = -1;
		if (mAward.Length > mActAwardCount)
			award = mAward[mActAwardCount];
		
		Sfx.PlaySfx("BoxOpen");

		GameObject gLabel = MyTools.InstantiatePrefab(LabelRoot, "Prefabs/PastryMiniGameLabel") as GameObject;
		gLabel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		GameObject labe = MyTools.FindObjectReq(gLabel, "Label");
		Vector3 postm = mGoDobozok[aId].transform.position;

		// minden box ki lett igazitva, hogy legyen a tetejen a label
		if (aId == 0 || aId == 1 || aId == 2)
		{
			postm.y += 2.0f;
		}
		else if (aId == 3 || aId == 4 || aId == 5)
		{
			postm.y += 1.8f;
		}
		else
		{
			postm.y += 2.2f;
		}
		gLabel.transform.localPosition = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), postm, gLabel);
		
		mGoLabs[aId] = gLabel;
		
		if (award == mPrevAward)
		{
			// ugyanaz, kinyit
			mActAwardValue += award;
			OpenDoboz(aId);
			MyTools.SetLabel(labe, string.Empty + award.ToString("#,#"));
			mActAwardCount += 1;
		}
		else if (award <= 0 || mActPlace > mGoDobozokHelye.Length - 2)
		{
			// elbasztad
			MyTools.SetLabel(labe, "End");

			SetGosCollider(false);
			OpenDoboz(aId, false);

			mCnt = 0f;
			mState = BonusGameState.ShowEndDialog;
		}
		else
		{
			// tovabbmehet
			mPrevAward = award;
			
			MyTools.SetLabel(labe, "Continue");
			
			SetGosCollider(false);
			OpenDoboz(aId, false);
			
			// The door opens as the current holder leaves, and NewDobozAnim2 closes it again.
			iTween.MoveTo(mGoMachineDoor, iTween.Hash("y", mGoMachineDoor.transform.localPosition.y + mDoorMoveValue, "time", 0.7f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			
			mCnt = 0f;
			mState = BonusGameState.NewDoboz;
		}
	}
	
	private void OpenDoboz(int aId, bool aIsCake = true)
	{
		if (aIsCake)
		{
			if (mActPlace == 0)
			{
				GameObject gC1 = MyTools.FindObjectReq(mGoDobozok[aId], "Macaron");
				gC1.SetActive(true);
			}
			else if (mActPlace == 1)
			{
				GameObject gC2 = MyTools.FindObjectReq(mGoDobozok[aId], "Donat");
				gC2.SetActive(true);
			}
			else if (mActPlace == 2)
			{
				GameObject gC3 = MyTools.FindObjectReq(mGoDobozok[aId], "Muffin_w_cream");
				gC3.SetActive(true);
			}
			else
			{
				GameObject gC4 = MyTools.FindObjectReq(mGoDobozok[aId], "Pie");
				gC4.SetActive(true);
			}
		}
		
		// The upper bound of the integer Random.Range is exclusive, so the clip is open1 to open4.
		string animName = "open" + Random.Range(1, 5);
		mGoDobozok[aId].GetComponent<Animation>().Play(animName);
		mAnimEndTime = mGoDobozok[aId].GetComponent<Animation>()[animName].length + 0.8f;

		GameObject gOpen = MyTools.FindObjectReq(mGoDobozok[aId], "OpenEffect");
		gOpen.SetActive(true);
	}
	
	/// <summary>
	/// Each label shrinks to zero over 0.3s and is destroyed when the shrink ends.
	/// </summary>
	private void HideLabs()
	{
		for (int i=0; i<mGoLabs.Length; ++i)
		{
			if (mGoLabs[i] != null)
			{
				iTween.ScaleTo(mGoLabs[i], iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				Destroy(mGoLabs[i], 0.3f);
			}
		}
	}
	
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (mState)
		{
		case BonusGameState.StartDialog:
		
			if (!mDialogOn)
			{
				SetGosCollider(true);

				mCnt = 0f;
				mState = BonusGameState.PlayBonus;
			}
			break;
			
		case BonusGameState.NewDoboz:
	
			// Waits for the open animation to finish, then drops the camera 7 units and pulls it
			// back 10 while tilting it to 8 degrees, to follow the holder change.
			mCnt += Time.deltaTime;
			if (mCnt > mAnimEndTime)
			{
				HideLabs();
				
				iTween.RotateTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
					"x", 8f, 
					"time", 1f,
					"easetype", iTween.EaseType.easeInOutSine,
					"islocal", true));
				
				iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
					"y", DGame.GetMyMainCamera().gameObject.transform.localPosition.y - 7,
					"z", DGame.GetMyMainCamera().gameObject.transform.localPosition.z - 10,
					"time", 1f,
					"easetype", iTween.EaseType.easeInOutSine,
					"islocal", true));

				// elozo doboz
				iTween.MoveTo(mGoDobozokHelye[mActPlace], iTween.Hash("z", 8.5f, "time", mTweenTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
				// Destroying the old holder also destroys its boxes, which mGoDobozok no longer
				// refers to once ActualGosCreate refills the array.
				Destroy(mGoDobozokHelye[mActPlace], mTweenTime);
				
				mActPlace += 1;
				ActualGosCreate(mActPlace);
				
				mCnt = 0f;
				mState = BonusGameState.NewDobozAnim1;
			}
			break;
			
		case BonusGameState.NewDobozAnim1:
		
			mCnt += Time.deltaTime;
			if (mCnt > 0.5f)
			{
				iTween.RotateTo(mGoMachineCrank, iTween.Hash("x", -60f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));

				mCnt = 0f;
				mState = BonusGameState.NewDobozAnim2;
			}
			break;
		
		case BonusGameState.NewDobozAnim2:
		
			mCnt += Time.deltaTime;
			// Swings the crank back to -90, returns the camera with the reverse move (+7, +10,
			// tilt 55) and closes the door.
			if (mCnt > 2.5f)
			{
				iTween.RotateTo(mGoMachineCrank, iTween.Hash("x", -90f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

				iTween.RotateTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
					"x", 55.0f,
					"time", 1f,
					"easetype", iTween.EaseType.easeInOutSine,
					"islocal", true));

				iTween.MoveTo(DGame.GetMyMainCamera().gameObject, iTween.Hash(
					"y", DGame.GetMyMainCamera().gameObject.transform.localPosition.y + 7,
					"z", DGame.GetMyMainCamera().gameObject.transform.localPosition.z + 10,
					"time", 1f,
					"easetype", iTween.EaseType.easeInOutSine,
					"islocal", true));

				iTween.MoveTo(mGoMachineDoor, iTween.Hash("y", mGoMachineDoor.transform.localPosition.y - mDoorMoveValue, "time", 0.7f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

				mCnt = 0f;
				mState = BonusGameState.StartPlay;
			}
			break;
		
		case BonusGameState.StartPlay:
	
			mCnt += Time.deltaTime;
			// The wait is 4 - 3 = 1s, so with the 0.5s and 2.5s before it, clicks turn on 4s after
			// ActualGosCreate, just as the new holder finishes its slide.
			if (mCnt > mTweenTime - 3.0f)
			{
				SetGosCollider(true);
				
				mCnt = 0f;
				mState = BonusGameState.PlayBonus;
			}
			break;
		
		case BonusGameState.PlayBonus:
			
			break;
			
		case BonusGameState.ShowEndDialog:
		
			mCnt += Time.deltaTime;
			if (mCnt > mAnimEndTime)
			{
				HideLabs();
				
				mDialogOn = true;
				// The popup receives the summed award as text.
				InGameGui.PopUpTableActivate(InGameGui.PopUpState.PastryMiniGameEnd, string.Empty + mActAwardValue, this.gameObject, 1);
				
				mCnt = 0f;
				mState = BonusGameState.EndDialog;
			}
			break;
			
		case BonusGameState.EndDialog:
		
			if (!mDialogOn)
			{
				mMainGameWhole.SetActive(true);
				
				mCnt = 0f;
				mState = BonusGameState.EndCamera;
			}
			break;
			
		case BonusGameState.EndCamera:
		
			mCnt += Time.deltaTime;
			// The main game is reactivated first, then after 0.5s PastryKingGame takes over the
			// camera return.
			if (mCnt > 0.5f)
			{
				PastryKingGame.mInstance.MiniGameEndAndCameraStartBack();
				mCnt = 0f;
				mState = BonusGameState.EndBonus;
			}
			break;
			
		case BonusGameState.EndBonus:
		
			mCnt += Time.deltaTime;
			if (mCnt > 0.5f)
			{
				mCnt = 0f;
				mState = BonusGameState.NOP;
			}
			break;
		}	
	}	
}
