/*
 * Runs a banana-picking bonus game as a timer-driven state machine in Update, with mCnt as the
 * shared timer that each transition resets. MiniGameInit shows the scene, loads the award list and
 * opens the start popup. The camera then moves to the first of four places, where nine bananas
 * appear and become clickable after a delay. Each click, handled in ColliderClicked, reads the
 * next award entries. From these it decides whether to keep picking, move to the next place or
 * end. The ending drops the camera, bursts a pile of bananas, shows the total in a popup, returns
 * the camera and calls AmazoniaGame.EndBonus and MiniGameEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BananaBonusGameMan : MonoBehaviour {



    public enum BonusGameState{
        NOP,
        StartCamera,
        StartCamera2,
        StartCamera3,
        StartDialog,
        PrePlay,
        PrePlay2,
        StartPlay,
        PlayBonus,
        EndAnim,
        EndAnim2,
        EndAnim3,
        EndAnim4,
        ShowEndDialog,
        EndDialog,
        EndCamera,
        EndCamera2,
        EndBonus
    }

    public static BananaBonusGameMan mInstance;
    public GameObject mAllMiniGame;
    public GameObject mCameraLight;
    /// <summary>
    /// Filled in Start with the children named "place1".."place4". mActPlace indexes it and never
    /// goes past 3, because ColliderClicked ends the game instead of advancing from the last place.
    /// </summary>
    GameObject[] mPlaces;
    GameObject[] mCameraPos;
    int mActPlace;
    public GameObject[] mGosPos;
    public GameObject[] mGosClick;
    public GameObject LabelRoot;
    public GameObject[] mMonkeyPos;
    public GameObject mMonkey;
    public GameObject mMonkeyShadowPlane;
    BananaMonkey mBananaMonkey;
    List<GameObject> mGoLabs=new List<GameObject>();
    List<GameObject> mGoBananas=new List<GameObject>();
    Vector3 mCameraStartPos;
    public float mCamY_4_3;
    public float mCamY_16_9;
    float mCamEndDownPosY;
    public float mEndBananasY_4_3;
    public float mEndBananasY_16_9;
    public BonusGameState mState;
    /// <summary>
    /// Award sequence read in order by mActAwardCount. A next entry of -1 marks a move to the next
    /// place, and 0 marks the end.
    /// </summary>
    int[] mAward;
    int mActAwardValue;
    int mActAwardCount;
    int mPrevAward;
    int mBananaNumberInOnePlace;
    /// <summary>
    /// Seconds spent in the current state. Every state that waits on a timer resets it when it
    /// moves on.
    /// </summary>
    float mCnt;
    /// <summary>
    /// Set when a popup opens and cleared by PopUpEnd. StartCamera3 and EndBonus wait until it is
    /// false.
    /// </summary>
    bool mDialogOn;
    float mEndCnt;


    

    void OnDestroy () {
        mInstance = null;
    }
	// Use this for initialization
	void Start () {
        mInstance=this;
        mState = BonusGameState.NOP;
        mBananaMonkey = mMonkey.GetComponent<BananaMonkey>();
        mBananaMonkey.Init();
        // Resolves a screen-dependent camera height from the two inspector values; the EndAnim
        // state tweens the camera down to it.
        mCamEndDownPosY = SetCameraSize.CalculateScreenNumber(mCamY_4_3, mCamY_16_9);
        mPlaces =new GameObject[4];
        for (int i=0; i<mPlaces.Length; ++i)
        {
            mPlaces[i]=MyTools.FindObjectReq(mAllMiniGame,"place"+(i+1));
        }
        mCameraPos =new GameObject[mPlaces.Length];
        for (int i=0; i<mCameraPos.Length; ++i)
        {
            mCameraPos[i] = MyTools.FindObjectReq(mPlaces[i],"cameraPos");
        }
        // Replaces whatever the inspector assigned with nine empty slots, one per banana anchor.
        mGosPos = new GameObject[9];
        mGosClick = new GameObject[mGosPos.Length];
        mCameraStartPos=DGame.GetMyMainCamera().gameObject.transform.position;
		// Switches off every gradient component unless one has myId -1, then zeroes the light's
		// alpha so the overlay starts invisible.
		SetMaterialGradient (-1, mCameraLight);
		Color c = mCameraLight.GetComponent<Renderer>().materials[0].GetColor("_Color");
		c.a=0;
		mCameraLight.GetComponent<Renderer>().materials[0].SetColor("_Color", c);
		mCameraLight.SetActive(false);
		mAllMiniGame.SetActive (false);
	}

	public void MiniGameEnd() {
		// Labels are destroyed at once here, while HideLabs destroys them after a delay.
		for (int i=0; i<mGoLabs.Count; ++i)
		{
			Destroy(mGoLabs[i]);
		}
		DeleteGosClick();
		SetMaterialGradient (-1, mCameraLight);
		Color c = mCameraLight.GetComponent<Renderer>().materials[0].GetColor("_Color");
		c.a=0;
		mCameraLight.GetComponent<Renderer>().materials[0].SetColor("_Color", c);
		mCameraLight.SetActive(false);
		mAllMiniGame.SetActive (false);
	}

	public void MiniGamePreInit() {
	}

    public void MiniGameInit() {
		mAllMiniGame.SetActive (true);
		mCameraLight.SetActive(true);
        mActPlace = 0;
        mBananaNumberInOnePlace = 0;
        mActAwardCount = 0;
        mActAwardValue = 0;
        mAward = DGame.mInstance.GetBonusArray();
        // The local-server path writes indices 0..10, so the array from GetBonusArray must hold at
        // least 11 entries. Picks then pay 50, 750 | 450, 70 | 250 | 660, 680, for a total of 2910
        // over the four places.
        if (DGame.IsLocalServer())
        {
            mAward[0] = 50;
            mAward[1] = 750;
            mAward[2] = -1;
            mAward[3] = 450;
            mAward[4] = 70;
            mAward[5] = -1;
            mAward[6] = 250;
            mAward[7] = -1;
            mAward[8] = 660;
            mAward[9] = 680;
            mAward[10] = 0;
        }
        mPrevAward = mAward[0];
        mGoLabs = new List<GameObject>();
        mGoBananas=new List<GameObject>();
        mCameraStartPos=DGame.GetMyMainCamera().gameObject.transform.position;
        mDialogOn = true;
        // The popup sets mDialogOn. The camera sequence starts at once, but no bananas appear
        // until StartCamera3 sees the dialog closed.
        InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonMiniBananaStart, string.Empty, gameObject, 1);
        mCnt = 0;
        mState = BonusGameState.StartCamera;
        mMonkeyShadowPlane.SetActive(false);
        mBananaMonkey.Reset();
    }
    void ActualGosCreate()
    {
        DeleteGosClick();
        for (int i=0; i<mGosPos.Length; ++i)
        {
            // Anchors "pos1".."pos9" under the current place; DeleteGosClick above removes the
            // previous place's bananas first.
            mGosPos[i]=MyTools.FindObjectReq(mPlaces[mActPlace],"pos"+(i+1));
            mGosClick[i]=MyTools.AddChildPrefab(mGosPos[i], "Prefabs/dummyBananaPrefab");
            mGosClick[i].name="myBanana";
            mGosClick[i].transform.localPosition=Vector3.zero;
            // Each banana grows from zero to full size over 0.3 s, with a 0.05 s stagger per
            // index, so the ninth starts at 0.4 s.
            mGosClick[i].transform.localScale=Vector3.zero;
            MyTools.FindObjectReq(mGosClick[i],"Shadow_plane").SetActive(false);
            GosScaleAndRot(mGosClick[i],0.3f,1,new Vector3(0,0,0),i*0.05f);
            // Gives the click component the banana index and this object as receiver;
            // ColliderClicked(int) below takes that index into mGosClick.
            ColliderClicked cc=mGosClick[i].AddComponent<ColliderClicked>();
            cc.Id=i;
            cc.Receiver=gameObject;
        }
        // Bananas stay unclickable until the StartPlay timer turns the colliders back on.
        SetGosCollider(false);
    }
    IEnumerator ActualGosStartFloating()
    {
        yield return new WaitForSeconds(1);
        for (int i=0; i<mGosClick.Length; ++i)
        {
            yield return new WaitForSeconds(0.1f);
        }
    }
    void GosScaleAndRot(GameObject go,float aTime,float aScale,Vector3 aRot, float aDelay=0)
    {
        iTween.ScaleTo(go,iTween.Hash("x",aScale,"y",aScale,"z",aScale,"time",aTime,"easetype",iTween.EaseType.easeInOutSine,"islocal",true,"delay",aDelay));
        iTween.RotateAdd(go,iTween.Hash("amount",aRot,"time",aTime,"easetype",iTween.EaseType.easeInOutSine,"islocal",true,"delay",aDelay));
    }
    void SetGosCollider(bool b)
    {
        for (int i=0; i<mGosClick.Length; ++i)
        {
            if(mGosClick[i])
                mGosClick[i].GetComponent<Collider>().enabled=b;
        }
    }

    public void ColliderClicked(int aId)
    {
        // The picked banana's collider goes off at once so it can't be counted twice, and the
        // banana shrinks to nothing over 0.5 s.
        mGosClick[aId].GetComponent<Collider>().enabled=false;
        GosScaleAndRot(mGosClick[aId],0.5f,0,new Vector3(0,0,0));
        string s="Prefabs/Banana_KorFX";
        int aw=-1;
        int nextaw=0;
        // Reading past the end of the array gives aw -1 and nextaw 0, so the end branch is taken.
        if(mAward.Length>mActAwardCount)
        {
            aw=mAward[mActAwardCount];
        }
        if(mAward.Length>mActAwardCount+1)
        {
            nextaw=mAward[mActAwardCount+1];
        }
        mActAwardValue+=aw;
        GameObject goPart=MyTools.AddChildPrefab(mPlaces[mActPlace],"Prefabs/Amazonia_Banana_Golden");
        Vector3 goPos=mGosClick[aId].transform.position;
        goPos.z--;
        goPart.transform.position=goPos;
        // mActAwardCount now points at the entry that nextaw was read from.
        mActAwardCount++;
        // The game ends when the next entry is 0, or at the last place (index 3) when a place
        // change is due: next entry -1, or eight earlier picks here. From the local array, the
        // pick of 680 sees nextaw 0 and ends.
        if(nextaw==0||(mActPlace==3&&nextaw==-1)||(mActPlace==3&&mBananaNumberInOnePlace>=mGosClick.Length-1))
        {
            s="Prefabs/Banana_KorFX_Bad";
            CreateLabelAfterTap(BottomMiniGameGui.GetRewardString(aw),mGosClick[aId],2);
            SetGosCollider(false);
            // Skips the 0 entry so the count points past it; CreateEndBananas uses this count.
            mActAwardCount++;
            mCnt=0;
            mState = BonusGameState.EndAnim;
        }
        else if(nextaw==-1||mBananaNumberInOnePlace>=mGosClick.Length-1)
        {
            mPrevAward=aw;
            CreateLabelAfterTap(BottomMiniGameGui.GetRewardString(aw),mGosClick[aId],1);
            SetGosCollider(false);
            // Skips the -1 marker so the next place starts at the real award after it.
            mActAwardCount++;
            mCnt=0;
            mState = BonusGameState.PrePlay;
        }
        else
        {
            mBananaNumberInOnePlace++;
            CreateLabelAfterTap(BottomMiniGameGui.GetRewardString(aw),mGosClick[aId],0);
        }
        // The end branch swaps in the "_Bad" effect; every other pick uses the plain one.
        GameObject go = MyTools.AddChildPrefab(mPlaces[mActPlace],s);
        go.transform.localScale=new Vector3(2,2,2);
        go.transform.position=mGosClick[aId].transform.position;
    }
    void CreateLabelAfterTap(string aText,GameObject aGo,int aType=0)
    {

        GameObject go = MyTools.InstantiatePrefab(LabelRoot, "Prefabs/BabanaLabel");
        go.transform.localScale=Vector3.zero;
        GameObject label = MyTools.FindObjectReq(go, "Label");
        MyTools.SetLabel(label, aText);
        UISprite bspriteDown=MyTools.FindObjectReq(go,"continue").GetComponent<UISprite>();
        UISprite bspriteUpp=MyTools.FindObjectReq(go,"end").GetComponent<UISprite>();
        bspriteDown.gameObject.SetActive(false);
        bspriteUpp.gameObject.SetActive(false);
        Vector3 pos = aGo.transform.position;
        pos.x=pos.x;
        pos.y=pos.y;
        go.transform.localPosition=MyTools.WorldToNGUI(DGame.GetMyMainCamera(),pos,go);
        // Labels grow to 1.5. aType 1 shows the "continue" sprite, 2 shows "end", and 0 shows
        // neither.
        float sc=1.5f;
        if(aType>0)
        {
            GameObject gobg=MyTools.FindObjectReq(go,"Background");
            UISprite sprite=gobg.GetComponent<UISprite>();
            if(aType==1)
            {
                bspriteDown.gameObject.SetActive(true);
            }
            else if(aType==2)
            {
                bspriteUpp.gameObject.SetActive(true);
            }

        }
        iTween.ScaleTo(go,iTween.Hash("x",sc,"y",sc,"z",sc,"time",0.5f,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));
        mGoLabs.Add(go);
    }
    void HideLabs()
    {
        for (int i=0; i<mGoLabs.Count; ++i)
        {
            if(mGoLabs[i]!=null)
            {
                iTween.ScaleTo(mGoLabs[i],iTween.Hash("x",0,"y",0,"z",0,"time",0.3f,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));
                // Destruction waits for the 0.3 s shrink. The list keeps the destroyed entries,
                // which Unity compares equal to null, so later calls skip them.
                Destroy(mGoLabs[i],0.3f);
            }
        }
    }
    
    void DeleteGosClick()
    {
        for (int i=0; i<mGosClick.Length; ++i)
        {
            if(mGosClick[i]!=null)
            {
                Destroy(mGosClick[i]);
            }
        }
    }
    void DeleteGosClickWithMoveUp(float aDelay)
    {
        for (int i=0; i<mGosClick.Length; ++i)
        {
            if(mGosClick[i]!=null)
            {
                iTween.MoveTo(mGosClick[i],iTween.Hash("y",mGosClick[i].transform.localPosition.y+10,"time",1,"easetype",iTween.EaseType.easeInOutSine,"islocal",true,"delay",aDelay));
                // Each banana rises 10 units over 1 s after the delay and is destroyed when the
                // move finishes.
                Destroy(mGosClick[i],1+aDelay);
            }
        }
    }
    
    /// <summary>
    /// Only the component whose myId matches stays enabled; it is restarted. Ids 1 and 2 are the
    /// two steps of each camera transition.
    /// </summary>
    void SetMaterialGradient(int anId,GameObject go)
	{
		StuffMaterialGradient []grad= new StuffMaterialGradient[2];
		grad=go.GetComponents<StuffMaterialGradient>();
		for (int i=0; i<grad.Length; ++i)
		{
			if(grad[i].myId==anId){
				grad[i].enabled = false; //This is how you restart the animation
				grad[i].enabled = true; 
			}
			else
				grad[i].enabled = false;
		}
	}
    void CreateEndBananas()
    {
        // Pile size is mActAwardCount + mActPlace + 1. The local array ends with count 11 at place
        // 3, giving 15 bananas.
        for (int i=0; i<mActAwardCount+mActPlace+1; ++i)
        {
            GameObject go=MyTools.AddChildPrefab(mPlaces[mActPlace],"Prefabs/dummyBananaPrefab");
            go.GetComponent<Collider>().enabled=false; ;
            GameObject goPart=MyTools.FindObjectReq(go,"Banana");
            goPart.GetComponent<Animation>().enabled=false;
            Vector3 pos=Vector3.zero;
            pos.y=SetCameraSize.CalculateScreenNumber(mEndBananasY_4_3,mEndBananasY_16_9);
            if(i!=0)
                pos.x+=Random.Range(0.2f,6.1f)*((i%2==0)?1:-1);
            pos.y+=Random.Range(-1.5f,1.5f);
            pos.z+=i*0.1f;
            go.transform.localPosition=pos;
            go.transform.localScale=Vector3.one;
            go.transform.localEulerAngles=new Vector3(Random.Range(-60,-14),90,-90);
            mGoBananas.Add(go);
        }
    }
    IEnumerator EndFloatingBananas()
    {
        // Bananas pop one every 0.1 s, each shrinking and leaving a golden effect. After a final
        // 0.8 s pause, control returns to Update through ShowEndDialog.
        for (int i=0; i<mGoBananas.Count; ++i)
        {
            iTween.ScaleTo(mGoBananas[i],iTween.Hash("x",0,"y",0,"z",0,"time",0.4f,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));
            GameObject goPart=MyTools.AddChildPrefab(mPlaces[mActPlace],"Prefabs/Amazonia_Banana_Golden");
            goPart.transform.position=mGoBananas[i].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.8f);
        mCnt=0;
        mState = BonusGameState.ShowEndDialog;
    }
    
    public void PopUpEnd(int aId)
    {
        mDialogOn = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        switch (mState) {
        case BonusGameState.StartDialog:
            if(!mDialogOn)
            {
                mCnt=0;
                mState = BonusGameState.StartCamera;
            }
            break;
        case BonusGameState.StartCamera:
            mCnt+=Time.deltaTime;
            if(mCnt>0.5f)
            {
				SetMaterialGradient(1,mCameraLight);
                mCnt=0;
                mState = BonusGameState.StartCamera2;
            }
            break;
        case BonusGameState.StartCamera2:
            mCnt+=Time.deltaTime;
            // The camera jumps to the place partway through the light transition: gradient 1 ran
            // for 1 s, then gradient 2 starts.
            if(mCnt>1f)
            {
                DGame.GetMyMainCamera().gameObject.transform.position=mCameraPos[mActPlace].transform.position;
				SetMaterialGradient(2,mCameraLight);
                mCnt=0;
                mState = BonusGameState.StartCamera3;
            }
            break;
        case BonusGameState.StartCamera3:
            mCnt+=Time.deltaTime;
            if(mCnt>0.8f&&!mDialogOn)
            {
                ActualGosCreate();
                mCnt=0;
                mState = BonusGameState.StartPlay;
            }
            break;
        case BonusGameState.PrePlay:
            mCnt+=Time.deltaTime;
            // The 1.5 s pause leaves the "continue" label on screen before the camera moves.
            if(mCnt>1.5f)
            {
                HideLabs();
                mActPlace++;
                mBananaNumberInOnePlace=0;
                mBananaMonkey.Jump();
                // Camera tween takes 2 s after a 0.3 s delay; PrePlay2 waits 2.3 s to match before
                // spawning bananas.
                iTween.MoveTo(DGame.GetMyMainCamera().gameObject,iTween.Hash("x",mCameraPos[mActPlace].transform.position.x,"y",mCameraPos[mActPlace].transform.position.y,"z",mCameraPos[mActPlace].transform.position.z,"time",2,"easetype",iTween.EaseType.easeInOutSine,"islocal",false,"delay",0.3f));
                mCnt=0;
                mState = BonusGameState.PrePlay2;
            }
            break;
        case BonusGameState.PrePlay2:
            mCnt+=Time.deltaTime;
            if(mCnt>2.3f)
            {
                ActualGosCreate();
                mCnt=0;
                mState = BonusGameState.StartPlay;
            }
            break;

        case BonusGameState.StartPlay:
            mCnt+=Time.deltaTime;
            if(mCnt>1.5f)
            {
                SetGosCollider(true);
                mEndCnt=Random.Range(0.5f,1f);
                mCnt=0;
                mState = BonusGameState.PlayBonus;
            }
            break;
        // Stays here until ColliderClicked switches to PrePlay or EndAnim.
        case BonusGameState.PlayBonus:
            break;
        case BonusGameState.EndAnim:
            mCnt+=Time.deltaTime;
            if(mCnt>2.0f)
            {
                HideLabs();
                // The camera drops to the screen-dependent end height while the leftover bananas
                // float up and are destroyed.
                iTween.MoveTo(DGame.GetMyMainCamera().gameObject,iTween.Hash("y",mCamEndDownPosY,"time",1,"easetype",iTween.EaseType.easeInOutSine,"islocal",false,"delay",0.3f));
                DeleteGosClickWithMoveUp(0.3f);
                CreateEndBananas();
                mCnt=0;
                mState = BonusGameState.EndAnim2;
            }
            break;
        case BonusGameState.EndAnim2:
            mCnt+=Time.deltaTime;
            if(mCnt>1.0f)
            {
                mBananaMonkey.EndDownJump();
                mCnt=0;
                mState = BonusGameState.EndAnim3;
            }
            break;
        case BonusGameState.EndAnim3:
            mCnt+=Time.deltaTime;
            if(mCnt>0.8f)
            {
                mMonkeyShadowPlane.SetActive(true);
                StartCoroutine(EndFloatingBananas());
                mCnt=0;
                mState = BonusGameState.EndAnim4;
            }
            break;
        // Waits for the EndFloatingBananas coroutine to set ShowEndDialog.
        case BonusGameState.EndAnim4:
            break;
        case BonusGameState.ShowEndDialog:
            mCnt+=Time.deltaTime;
            if(mCnt>1.0f)
            {
                mDialogOn = true;
                // The popup receives the summed award as text. The state jumps straight to
                // EndCamera, and EndBonus later waits for this dialog to close.
                InGameGui.PopUpTableActivate(InGameGui.PopUpState.AmazonMiniBananaEnd, string.Empty+mActAwardValue, gameObject, 1);
                mCnt=0;
                mState = BonusGameState.EndCamera;
            }
            break;
        case BonusGameState.EndDialog:
            if(!mDialogOn)
            {
                mCnt=0;
                mState = BonusGameState.EndCamera;
            }
            break;
        case BonusGameState.EndCamera:
            mCnt+=Time.deltaTime;
            if(mCnt>1f)
            {
				SetMaterialGradient(1,mCameraLight);
                mCnt=0;
                mState = BonusGameState.EndCamera2;
            }
            break;
        case BonusGameState.EndCamera2:
            mCnt+=Time.deltaTime;
            if(mCnt>1f)
            {
                // The camera returns to the position saved in MiniGameInit during the light
                // transition, like the entry sequence.
                DGame.GetMyMainCamera().gameObject.transform.position=mCameraStartPos;
				SetMaterialGradient(2,mCameraLight);
                mCnt=0;
                mState = BonusGameState.EndBonus;
            }
            break;
        case BonusGameState.EndBonus:
            mCnt+=Time.deltaTime;
            if(mCnt>1f&&!mDialogOn)
            {
                // Runs only once the end dialog is closed; the game is hidden and cleaned up, and
                // the state returns to NOP so Update idles.
                AmazoniaGame.mAmazoniaGame.EndBonus();
                MiniGameEnd();
                mCnt=0;
                mState = BonusGameState.NOP;
            }
            break;
        }


	}
}
