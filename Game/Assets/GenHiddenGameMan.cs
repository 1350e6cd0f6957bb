/*
 * Runs a hidden-object mini game. MiniGamePreInit draws six distinct entries at random from
 * hiddenObjects and has each show one variant, with colliders off. MiniGameInit adds the bottom
 * GUI with the six names and reads the prize and game id from the bonus array. MiniGameRealInit
 * then turns on the colliders and the timer. Each ColliderClicked call shows a prize label and
 * counts the find; the sixth find, or a HiddenGameOver call, sends HiddenGameOver to the receiver.
 * SendServerTheWinAmount reports the id and find count. Update counts fast taps, and ten in a row
 * call MyTimeDismiss.
 */
using System.Collections.Generic;
using UnityEngine;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Client.Core.Context;

public class GenHiddenGameMan : MonoBehaviour
{
    public static GenHiddenGameMan mInstance;
	public int myId;

    public int mHiddenGameId = 0;
	
	public GameObject[] hiddenObjects;	
	public GameObject LabelRoot;
	
	GameObject mReceiver;
	
	int[] mAward;
	public int mAwardNdx;
	
	GameObject[] mActMainObjects;
	
	public GameObject[] mActObjects;
	string[] mStringNames;
	GameObject[] mGoLabs;

	public BottomHiddenGameGui mBottomMiniGameGui;
	int mMaxHidObj;
	int mActHidObjFinded;
	
	public int mTotalWinPrize;
	
	float touchTime;
	int touchCount;
	
	void Start () 
	{	
		mInstance = this;
		
		touchCount = -1;
	}

	public void MiniGamePreInit(GameObject aReceiver)
	{
		mInstance = this;
		mReceiver = aReceiver;
		
		mActHidObjFinded = 0;
		// The game always uses six objects, so hiddenObjects needs at least six entries for the
		// draw loop.
		mMaxHidObj = 6;
		 
		mGoLabs = new GameObject[mMaxHidObj];
		mActMainObjects = new GameObject[mMaxHidObj];
		mActObjects = new GameObject[mMaxHidObj];
		mStringNames = new string[mMaxHidObj];

		//randomize
		List<int> numbers = new List<int>();
		for (int i = 0; i < 	hiddenObjects.Length; i++) 
		{
			hiddenObjects[i].GetComponent<GenHiddenObject>().ClearObjects();
			numbers.Add(i);
		}

		for (int i = 0; i < mMaxHidObj; i++) 
		{
			// Each pick removes its index from numbers, so no object repeats. For example, with 8
			// objects the ranges shrink from 0–7 to 0–2 over the six picks.
			int randSlot = UnityEngine.Random.Range(0, numbers.Count);
			int num = numbers[randSlot];
			
			mActMainObjects[i] = hiddenObjects[num];
			mActObjects[i] = hiddenObjects[num].GetComponent<GenHiddenObject>().SetStartData(i, gameObject);
			// Colliders stay off until MiniGameRealInit, so objects cannot be found before the
			// timer starts.
			mActObjects[i].GetComponent<Collider>().enabled = false;
			
			mStringNames[i] = "" + hiddenObjects[num].GetComponent<GenHiddenObject>().myName;
			numbers.RemoveAt(randSlot);
		}
	}

	public void MiniGameInit()
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject);
		mBottomMiniGameGui = MyTools.AddChildPrefab(root.gameObject, "Prefabs/BottomHiddenGameGuiPrefab").GetComponent<BottomHiddenGameGui>();
		mBottomMiniGameGui.BottomGuiInit(mStringNames, 30.0f, gameObject, -1);

		int[] award = DGame.mInstance.GetBonusArray();
		// award[0] is the prize per object and award[1] the game id. All six prizes are equal, so
		// the total is prize times finds, e.g. 500 × 6 = 3000.
		int prize = award[0];
		
		mHiddenGameId = award[1];
		
		mAward = new int[] {prize, prize, prize, prize, prize, prize};
		mAwardNdx = 0;
		
		mTotalWinPrize = 0;
		
		touchTime = 0;
		touchCount = 0;
	}
	
	public void MiniGameRealInit()
	{
		SetActObjectsCollider(true);
		mBottomMiniGameGui.SetIsTimeCount(true);
	}
	
	
	void SetActObjectsCollider(bool isEnabled)
	{
		for (int i = 0; i < mActObjects.Length; i++) 
		{
			mActObjects[i].GetComponent<Collider>().enabled = isEnabled;
		}
	}

	public void ColliderClicked(int aId)
	{
		mActObjects[aId].GetComponent<Collider>().enabled = false;
		mBottomMiniGameGui.OneObjectFind(aId);

		GameObject labr = MyTools.InstantiatePrefab(LabelRoot, "Prefabs/CrystalLabel"); 
		labr.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		GameObject lab = MyTools.FindObjectReq(labr, "Label");
		MyTools.SetLabel(lab, "" + mAward[mAwardNdx].ToString("#,#"));
		
		// Labels are stored by aId so LabelsRefresh pairs each label with mActObjects[aId] and its
		// offsets.
		mGoLabs[aId] = labr;
		LabelsRefresh();
		
		mTotalWinPrize += mAward[mAwardNdx];
		mAwardNdx++;
		
		mActHidObjFinded ++;
		// After the sixth find the timer stops and the game ends with the GUI's current room.
		if(mActHidObjFinded >= mMaxHidObj)
		{
			mBottomMiniGameGui.SetIsTimeCount(false);
			
			HiddenGameOver(mBottomMiniGameGui.mActiceHiddenRoom);
		}
	}
	
	public void HiddenGameOver(int aActiveHiddenRoom)
	{		
		SetActObjectsCollider(false);
		// Setting touchCount to -1 turns off tap counting in Update.
		touchCount = -1;
		
		mReceiver.SendMessage("HiddenGameOver", aActiveHiddenRoom, SendMessageOptions.DontRequireReceiver);
	}
	
	
	public void LabelsRefresh()
	{
		for (int i = 0; i < mMaxHidObj; i++) 
		{
			if(mGoLabs[i])
			{
				Vector3 vec = mActObjects[i].transform.position;
				vec.x += mActMainObjects[i].GetComponent<GenHiddenObject>().myLabelPlusX;
				vec.y += mActMainObjects[i].GetComponent<GenHiddenObject>().myLabelPlusY;
				
				mGoLabs[i].transform.localPosition  = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), vec, mGoLabs[i], true);
			}
		}
	}
	
	public void EndLabels()
	{
		for (int i = 0; i < mMaxHidObj; i++) 
		{
			if(mGoLabs[i])
			{
				Destroy(mGoLabs[i]);	
			}
		}
	}
	
	public static void SendServerTheWinAmount()
	{
		DGame.mInstance.FlushBankUpdates(0.0f);

		if (!DGame.IsLocalServer ())
		{
			var svc = ContextResolver.Resolve<NetworkService>()
				.FindServiceHandler<Melnomex.RTP.TFCServiceHandler>();
			// mAwardNdx equals the number of objects found, because it grows once per
			// ColliderClicked call.
			svc.SendHiddenObjectResult (mInstance.mHiddenGameId, mInstance.mAwardNdx);
		}
	}

	void Update()
	{
		// touchTime is the time since the last release. Ten releases that each come within 0.3
		// seconds of the one before call MyTimeDismiss(10) and restart the count.
		if(touchCount >= 0)
		{
			touchTime += Time.deltaTime;
			if(Input.GetButtonUp("Fire1"))
			{
				if(touchTime < 0.3f)
				{
					touchCount ++;
					if(touchCount > 9)
					{
						mBottomMiniGameGui.MyTimeDismiss(10.0f);
						touchCount = 0;
					}
				}
				touchTime = 0.0f;
			}
		}
	}
}
