using UnityEngine;
using System.Collections;

// counts the number of a value
public class CountAward {
	public int mValue;
	public int mCount;

	public CountAward (int aValue,int aCount) {
		mValue = aValue;
		mCount = aCount;
	}
}

public class CountAwardComparer : System.Collections.Generic.IComparer <CountAward> {
	/// <summary>
	/// Ascending by value, so chart row 0 holds the smallest award.
	/// </summary>
	public int Compare(CountAward a, CountAward b) { return a.mValue-b.mValue; }
}

public class SGLabels {
	public GameObject mLabel;
	public int mValue;
	public bool mHidden;
	public float mFadeZ;

	public SGLabels () {
		mHidden=false;
		mLabel=null;
		mValue=0;
	}
}

/// <summary>
/// Init builds the targets, Play starts them, each shot reveals the next award, and the third
/// repeat of a value wins.
/// </summary>
public class SGMan : MonoBehaviour {

	public GameObject[] Targets;
	public GameObject LabelRoot;
 	public GameObject[] NeonList;

	// the numbers show on the targets
	int[] mAward;
	// within the above array 
	int mAwardNdx;
	// this game object wants to know about the result of this game
	GameObject mReceiver;
	
	int mWinNdx=0;
	int mWinValue=0;

	// displayed labels positions are updated every count
	SGLabels[] mSGLabels;

	// simple timer used in states
	float mTime;

	// shooting at the big screen
	// - starts out clear
	// - labels fade as they get farhter from the center
	//		see FadelLabel
	float mFadeCenter;

	private enum State {
		NOP=0,
		Playing,
		ShowWin,
		Cleanup
	}

	State mState=State.NOP;

	System.Collections.Generic.List <CountAward> mChartInfo;

	// Use this for initialization
	static SGMan mSGMan=null;
	/// <summary>
	/// The static API works only while an instance is enabled, and otherwise its calls do nothing.
	/// </summary>
	void OnEnable () {
		mState=State.NOP;
		mSGMan=this;
	}
	void OnDisable () {
		mSGMan=null;
	}
	
	// Update is called once per frame
	void Update () {

		// Targets move with the parent animation, so labels are repositioned and refaded every
		// frame.
		if (mSGLabels!=null)
		{
			for (int i=0;i<mSGLabels.Length;++i) 
			{
			 // Labels destroyed with LabelRoot's children compare equal to null in Unity, so they
			 // are skipped.
			 if (mSGLabels[i].mLabel!=null) SetLabelPos(i);
			}
		}
	
		switch (mState) {
		case State.Playing: // do we need to do anything?
			break;
			
		case State.ShowWin:
			// wait a few secs for the effect to play
			mTime+=Time.deltaTime;
			// Gives the win effect 1.5 s before the labels are cleared and SGManDone gets the win
			// value.
			if (mTime<1.5f) break;
			// then hop
			mState=State.NOP;
			mTime=0.0f;
			MyTools.DestroyChildren (LabelRoot);
			if (mReceiver!=null) {
				// tell it where the thrington settled
				mReceiver.SendMessage("SGManDone",mWinValue,SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case State.Cleanup:
			mTime+=Time.deltaTime;
			// Target children are destroyed only 4 s after Close.
			if (mTime<4.0f) break;
			mState=State.NOP;
			Cleanup ();
			break;
			
		}
	
	}

	static CountAward GetByValue (System.Collections.Generic.List <CountAward> aList,int aValue) {
		int i;
		for (i=0;i<aList.Count;++i) {
			if (aList[i].mValue==aValue)
				return aList[i];
			}
		return null;
	}
	/// <summary>
	/// The win is the first index where a value occurs for the third time, so {5,10,5,20,5} gives
	/// index 4, value 5. With no triple both stay 0.
	/// </summary>
	public static void GetWinInfo (int [] aAward,out int aWinNdx,out int aWinValue) {

		aWinNdx=0;
		aWinValue=0;

		System.Collections.Generic.List <CountAward> CA=new System.Collections.Generic.List <CountAward> ();

		int i;
		for (i=0;i<aAward.Length;++i)
			{

			CountAward A=GetByValue (CA,aAward[i]);
			if (A!=null) {
				A.mCount+=1;

				if (A.mCount>=3)
				{
					aWinNdx=i;
					aWinValue=aAward [i];
					break;
				}
			}
			else CA.Add (new CountAward (aAward[i],1));

		}
	}

	void Setup (GameObject aReceiver) {

		mReceiver=aReceiver;
		
		mAward=DGame.mInstance.GetBonusArray ();

		mAwardNdx=0;

		GetWinInfo (mAward,out mWinNdx,out mWinValue);

		mState=State.NOP;

		mSGLabels=new SGLabels[Targets.Length];

		int i;
		for (i=0;i<Targets.Length;++i) {

			GameObject Go;
			// Targets 4 to 7 get a different prefab from the rest.
			if ((i>=4) && (i<=7))
 				Go=MyTools.AddChildPrefab (Targets[i],"KacsaCelpont",-1,true);
			else 
				Go=MyTools.AddChildPrefab (Targets[i],"NeonCelpont",-1,true);
			Go.name="NTrg";
  		// The collider lets OnMouseDown reach SGTarget, which forwards the index to
  		// SGTargetPressed.
  		BoxCollider Bc=Go.AddComponent<BoxCollider>();
			Bc.size=new Vector3(1.8f,1.8f,0.2f);
			SGTarget SGT=Go.AddComponent<SGTarget>();
			SGT.Id=i;
			SGT.Receiver=gameObject;

			mSGLabels[i]=new SGLabels ();
		}

		
		// pos of the translation parent
		mFadeCenter=Targets[0].transform.parent.position.x;
		// start the movement
		Targets[0].transform.parent.gameObject.GetComponent<Animation>().Play("Stay");

		// build the chart info
		mChartInfo=new System.Collections.Generic.List <CountAward> ();
		for (i=0;i<mAward.Length;++i)
		{
			// we have this one?
			bool DoIt=false;
			int j;
			for (j=0;j<mChartInfo.Count;++j)
				if (mChartInfo[j].mValue==mAward [i]) {DoIt=true; break; }
			// no,
			if (!DoIt && mAward[i]>0)
				mChartInfo.Add(new CountAward (mAward[i],0));
		}

		CountAwardComparer A =new CountAwardComparer ();
		mChartInfo.Sort( A );

		// turn all off (they keep their last state actually)
		for (i=2;i<6;++i) {
			if (NeonList[i]!=null) {
				NeonList[i].SendMessage("StopReset",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void Cleanup () {

		int i;

		for (i=0;i<Targets.Length;++i) {
			MyTools.DestroyChildren (Targets[i]);
		}
		mSGLabels=null;
	}
	// API
	public static void Init (GameObject aReceiver) {
		if (mSGMan!=null)
			mSGMan.Setup (aReceiver);
	}
	public static void Play () {
		if (mSGMan!=null) {
			mSGMan.mState=State.Playing;

			// labels are faded when this far away on z
			int i;
			for (i=0;i<mSGMan.Targets.Length;++i) {
				// Labels go invisible once their target moves more than 0.1 beyond its z at this
				// moment.
				mSGMan.mSGLabels[i].mFadeZ=mSGMan.Targets [i].transform.position.z+0.1f;
			}

			mSGMan.Targets[0].transform.parent.gameObject.GetComponent<Animation>().Play("Take 001");
		}
	}
	public static void Close () {
		if (mSGMan!=null) {
			mSGMan.mState=State.Cleanup;
		}
	}

	// S from the targets
	public void SGTargetPressed (int aId) {
		// Shooting a target twice only plays the fail sound and uses no award.
		if (mState!=State.Playing) return;
		if (mSGLabels[aId].mLabel!=null) {
			Sfx.PlaySfx ("ShotFail");
			return;
		}
		
		// Awards follow array order regardless of which target is hit.
		AddLabel (aId,mAward[mAwardNdx++]);
		
		// if we are on the > win labels
		if (mAwardNdx>mWinNdx)
		{
			HideOthers ();
			// wait a bit then hop
			mState=State.ShowWin;
			mTime=0.0f;
		}
		// play gunshot sound instead of shootfail here
		((NeonGame)DGame.mInstance).PlayShotSfx();
        AnimateColts();
	}

	// game generated from the source
	void AddLabel (int aId,int aValue) {

		GameObject Go=MyTools.AddChildPrefab (LabelRoot,"Prefabs/NeonLabel",-1,true);

		GameObject LblGo=MyTools.FindObjectReq (Go,"Label");

		MyTools.SetLabel (LblGo,aValue.ToString ("#,#"));

		mSGLabels[aId].mLabel=LblGo;
		mSGLabels[aId].mValue=aValue;

		AddChartLabel (aId);

		SetLabelPos (aId);

		// remove glowing
		GameObject child=MyTools.FindObjectReq(Targets[aId], "Celkereszt_Glowing");
		if(child)
		{
			MeshRenderer childMR = child.GetComponent<MeshRenderer>();
			if (childMR != null)
			{
				childMR.enabled = false;
			}
		}

		MyTools.AddChildPrefab(Targets[aId], "NeonCelpont_Felrobbanas", -1, true);
	}
	/// <summary>
	/// Places the chart copy of a label, with x set by the value's rank in mChartInfo and y by how
	/// many times it has been shot.
	/// </summary>
	void AddChartLabel (int aId) {

		GameObject Go=MyTools.AddChildPrefab (LabelRoot,"Prefabs/NeonLabel",-1,true);
		
		GameObject LblGo=MyTools.FindObjectReq (Go,"Label");

		MyTools.SetLabel (LblGo,mSGLabels[aId].mValue.ToString ("#,#"));

		int Col=0;
		int Row=0;
		int j;
		// A value missing from the chart, zero or less, leaves Row and Col at 0.
		for (j=0;j<mChartInfo.Count;++j) {
			if (mChartInfo[j].mValue==mSGLabels[aId].mValue) {

				if (mChartInfo[j].mCount==0) {
					// start neon animation for 1st colt win
					if (NeonList.Length>j+2) {
						if (NeonList[j+2]!=null) {
							NeonList[j+2].SendMessage("NeonAnimStart",0,SendMessageOptions.DontRequireReceiver);
						}
					}
				}
				Row=j;
				// The first hit of a value gets offset 0, the next H, then 2H.
				Col=(mChartInfo[j].mCount++);
				break;
			}
		}

		Vector3 Tl=NeonGame.mNeonGame.mChartBR.transform.position-NeonGame.mNeonGame.mChartTL.transform.position;
		// The chart is split into thirds across and halves down, so a 6-wide chart gives W 2 and
		// rank 1 sits 2 to the right.
		float W=Tl.x/3.0f;
		float H=Tl.y/2.0f;

		Vector3 P=NeonGame.mNeonGame.mChartTL.transform.position;
		P.x+=W*Row;
		P.y+=H*Col;

		Vector3 Pnt=MyTools.WorldToNGUI(DGame.GetMyMainCamera(),P,LabelRoot,true);

		LblGo.transform.localPosition=Pnt;

	}
    private void AnimateColts()
    {
        NeonList[0].SendMessage("NeonAnimStart", 3, SendMessageOptions.DontRequireReceiver);
        NeonList[1].SendMessage("NeonAnimStart", 3, SendMessageOptions.DontRequireReceiver);
    }
	void SetLabelPos (int aId) {
		Vector3 Source=Targets[aId].transform.position;
		
		Vector3 D= MyTools.WorldToNGUI(DGame.GetMyMainCamera(),Source,LabelRoot,true);

		mSGLabels[aId].mLabel.transform.localPosition=D;

		// fade when far away
		FadeLabel (aId,Targets[aId].transform.position);
	}
	/// <summary>
	/// Alpha is 1 within 5 of the center on x and drops linearly to 0 at 6, so D 5.5 gives 0.5.
	/// Past mFadeZ it is 0.
	/// </summary>
	void FadeLabel (int aId,Vector3 aPos) {
		
		float Clear=5.0f;
		float Fade=6.0f;
		float D=Mathf.Abs (aPos.x-mFadeCenter);

		float Alpha;

		if (aPos.z<=mSGLabels[aId].mFadeZ)
		{
			if (D>Clear) 
			{
				if (D>Fade) Alpha=0.0f;
				else Alpha=((Fade)-(D))/(Fade-Clear);
			}
			else
				Alpha=1.0f;
		}
		else
			Alpha=0.0f;

		// Applied every frame, this keeps HideOthers' dimming, since SetLabelAlpha overwrites
		// alpha.
		if (mSGLabels[aId].mHidden)
			Alpha*=0.4f;

		SetLabelAlpha (aId,Alpha);
	}
	void SetLabelAlpha (int aId,float aAlpha) {
		UILabel Lab=mSGLabels[aId].mLabel.GetComponent<UILabel>();
		Color C=Lab.color;
		C.a=aAlpha;
		Lab.color=C;
	}
	/// <summary>
	/// Labels with the win value turn white, and the rest are flagged hidden and dimmed to 0.4.
	/// </summary>
	void HideOthers () {
		int i;

		for (i=0;i<mSGLabels.Length;++i) {
			if (mSGLabels[i].mLabel!=null) {
				if (mSGLabels[i].mValue==mWinValue) {
					UILabel Lab=mSGLabels[i].mLabel.GetComponent<UILabel>();
					Color Col=Lab.color;
					Col.r=1.0f;
					Col.g=1.0f;
					Col.b=1.0f;
					Lab.color=Col;
				}
				else {
					UILabel Lab=mSGLabels[i].mLabel.GetComponent<UILabel>();
					mSGLabels[i].mHidden=true;
					Color Col=Lab.color;
					Col.a=0.4f;
					Lab.color=Col;
				}

			}

		}
	}
}
