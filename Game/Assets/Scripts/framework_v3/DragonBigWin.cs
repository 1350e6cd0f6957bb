/*
 * Plays a timed big-win sequence and a separate fade-out of the in-game table effects. BigWinStart
 * stores the receiver and coin amount, hides the game frame and starts a state machine that Update
 * advances each frame. The table explodes, the dragon animates with camera shake, light change and
 * sounds, and a popup shows the amount. Once PopUpEnd reports the popup closed, the table
 * collapses back, the frame returns and the receiver is sent "BigWinEnd". inGameTableStop arms a
 * one-second alpha fade that Update also runs. The static mInstance is set in Start and cleared in
 * OnDestroy.
 */
using UnityEngine;

public class DragonBigWin:MonoBehaviour {
	/// <summary>
	/// Run order is StartTableOut, PlayBig, BigWinStatFire1, BigWinStatFire2, BigWinStatFire4,
	/// StartDialog, EndBig, then back to NOP. NOP is the default enum value, so the switch in
	/// Update does nothing before BigWinStart.
	/// </summary>
	private enum BigWinState { 
		NOP,
		StartDialog,
		StartTableOut,
		PlayBig,
		BigWinStatFire1,
		BigWinStatFire2,
		BigWinStatFire3,
		BigWinStatFire4,
		EndBig,
	}
    /// <summary>
    /// Null before this component's Start runs and again after it is destroyed.
    /// </summary>
    public static DragonBigWin mInstance = null;
    //Table Env Objects
    public GameObject zenleraDragonTable;
    public GameObject dragonDirectionalLight;
    public GameObject dragonLightAnim;
    public GameObject inGameTableBg;
    public GameObject[] inGameElements;
    public ParticleSystem inGameParticle1;
    public ParticleSystem inGameParticle2;
    /// <summary>
    /// mIGend and mIGcnt drive the fade in Update after inGameTableStop, with mIGcnt counting
    /// seconds since the stop.
    /// </summary>
    private bool mIGend = false;
    private float mIGcnt = 0.0f;
    private BigWinState mState;
    private GameObject mReceiver;
    private float mBigWinCoin;
    /// <summary>
    /// True while the win popup is open. PopUpEnd clears it and StartDialog polls it.
    /// </summary>
    private bool mDialogOn = false;
    /// <summary>
    /// Seconds spent in the current state. Each transition resets it, so every threshold is timed
    /// from the start of its own state.
    /// </summary>
    private float mCnt;
    private float mDragonBigWinStateDelay = 0.0f;
    void OnDestroy() {
        mInstance = null;
    }
	void Start () {
        mInstance = this;
        mIGend = false;		
	}
    public void inGameTableStart()
    {
        inGameTableBg.SetActive(true);
        // Each entry in inGameElements must carry a StuffMaterialGradient component, both here and
        // in inGameTableStop.
        for (int i = 0; i < inGameElements.Length; i++)
        {
            StuffMaterialGradient mat = inGameElements[i].GetComponent<StuffMaterialGradient>();
            mat.enabled = true;
        }
        inGameParticle1.Play();
        inGameParticle2.Play();
    }
    public void inGameTableStop()
    {
        for (int i = 0; i < inGameElements.Length; i++)
        {
            StuffMaterialGradient mat = inGameElements[i].GetComponent<StuffMaterialGradient>();
            mat.enabled = false;
        }
        inGameParticle1.Stop();
        inGameParticle2.Stop();
        // Arms the fade in Update and restarts it from full opacity.
        mIGend = true;
        mIGcnt = 0.0f;
    }
    public void BigWinStart(GameObject aReceiver, float aBigWinCoin)
    {
        BottomGui.mInstance.sprBgInactive.color = new Color(1,1,1,1);
		BottomGui.mInstance.sprHolForAutospin.gameObject.SetActive(false);
		
        mReceiver = aReceiver;
        mBigWinCoin = aBigWinCoin;

        if(DragonGame.mInstance.mGameSpaceFrame!=null){
            DragonGame.mInstance.mGameSpaceFrame.SetActive(false);
        }

        
        mCnt = 0.0f;
        // Calling this again mid-sequence restarts the sequence from StartTableOut with the new
        // receiver and amount.
        mState = BigWinState.StartTableOut;
    }
    public void PopUpEnd(int aId)
    {
        mDialogOn = false;
    }
    // Update is called once per frame
	void Update () {
         if (mIGend == true)
            {
                // Alpha falls linearly with time: after 0.25 s the elements are at 0.75. Once more
                // than one second has passed, the background is hidden and the fade stops.
                mIGcnt += Time.deltaTime;
                for (int i = 0; i < inGameElements.Length; i++)
                {
                    Color face = inGameElements[i].GetComponent<Renderer>().material.color;
                    face.a = (1.0f - mIGcnt);
                    inGameElements[i].GetComponent<Renderer>().material.color = face;
                }
                if (mIGcnt > 1.0f)
                {
                    inGameTableBg.SetActive(false);
                    mIGend = false;
                }
            }
            switch (mState)
            {
                case BigWinState.StartTableOut:
                    mCnt += Time.deltaTime;
                    // Explode plays 0.2 s after BigWinStart, and PlayBig hides the table 0.4 s
                    // after that.
                    if (mCnt > 0.2f)
                    {
                        if (zenleraDragonTable != null)
                        {
                            zenleraDragonTable.GetComponent<Animation>().Play("explode");
                        }
                        mCnt = 0.0f;
                        mState = BigWinState.PlayBig;
                    }
                    break;
                case BigWinState.PlayBig:
                    mCnt += Time.deltaTime;
                    if (mCnt > 0.4f)
                    {
                        if (zenleraDragonTable != null)
                        {
                            zenleraDragonTable.SetActive(false);
                        }

                        int bigwinLevel = DGame.mInstance.GetBigWinLevel();
						bigwinLevel = 2;
						switch(bigwinLevel)
                        {
							case 1:
								break;						
                            case 2:
                                DragonGame.mInstance.bigDragon.GetComponent<BgHumanAnimation>().SetAnimHappy(false, 0f, 2);
                                DGame.GetMyMainCamera().gameObject.GetComponent<CameraShake>().enabled = true;
                                dragonDirectionalLight.GetComponent<ColorChange>().StartColorChange();
                                dragonLightAnim.GetComponent<Animation>().Play("Take 001");
                                // Integer Random.Range excludes the maximum, so this picks
                                // DragonMove1 to DragonMove3.
                                Sfx.PlaySfx("DragonMove" + UnityEngine.Random.Range(1,4)); 
                                mCnt = 0.0f;
                                mState = BigWinState.BigWinStatFire1;
                                break;
                        }
                    }
                    break;
                case BigWinState.BigWinStatFire1:
                    mCnt += Time.deltaTime;
                    if (mCnt > 0.5F)
                    {
                        mCnt = 0.0f;
                        mState = BigWinState.BigWinStatFire2;
                    }
                    break;
                case BigWinState.BigWinStatFire2:
                    mCnt += Time.deltaTime;
                    if (mCnt > 1.5F)
                    {
                        // Range(1, 5) yields 1 to 4 and a 3 becomes 4. The roar is therefore 1, 2
                        // or 4, with 4 twice as likely as each of the others.
                        int Rand = UnityEngine.Random.Range(1, 5);
                        if (Rand == 3)
                        {
                            Rand = 4;
                        }

                        Sfx.PlaySfx("DragonRoar" + Rand);
                        Sfx.PlaySfx("FlameThrow");
                        mCnt = 0.0f;
                        mState = BigWinState.BigWinStatFire4;
                    }
                    break;
                case BigWinState.BigWinStatFire3:
                    mCnt += Time.deltaTime;
                    if (mCnt > 0.2F)
                    {
                        Sfx.PlaySfx("FlameThrow");
                        mCnt = 0.0f;
                        mState = BigWinState.BigWinStatFire4;
                    }
                    break;
                case BigWinState.BigWinStatFire4:
                    mCnt += Time.deltaTime;
                    // At the thresholds, the popup opens just over 0.2 + 0.4 + 0.5 + 1.5 + 2.0 =
                    // 4.6 seconds after BigWinStart.
                    if (mCnt > 2.0F)
                    {
                        // The coin amount is cast to int for display, so 1234.9 shows as 1234.
                        // This object is handed to the popup.
                        InGameGui.PopUpTableActivate(InGameGui.PopUpState.DragonBigWin, "" + (int)mBigWinCoin, gameObject, 1);
                        mDialogOn = true;
                        mCnt = 0.0f;
                        mState = BigWinState.StartDialog;
                    }
                    break;
                case BigWinState.StartDialog:
                    // No timer here: the state holds for as long as the popup stays open.
                    if (!mDialogOn)
                    {
                        if (zenleraDragonTable != null)
                        {
                            zenleraDragonTable.SetActive(true);
                            zenleraDragonTable.GetComponent<Animation>().Play("collapse");
                        }

                        mCnt = 0.0f;
                        mState = BigWinState.EndBig;
                    }
                    break;
               case BigWinState.EndBig:
                    mCnt += Time.deltaTime;
                   if(mCnt > 1.5)
                   {						
						if (DragonGame.mInstance.mGameSpaceFrame != null)
						{
							DragonGame.mInstance.mGameSpaceFrame.SetActive(true);
						}

						// DontRequireReceiver means no error if the receiver has no BigWinEnd
						// method. mReceiver must still be set, which BigWinStart does.
						mReceiver.SendMessage("BigWinEnd", SendMessageOptions.DontRequireReceiver);
						mCnt = 0.0f;
                        mState = BigWinState.NOP;
                   }
					break;

            }
	}
}
