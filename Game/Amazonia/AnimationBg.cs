/*
 * Drives the background scenery, birds and cats through three animation states (idle, happy after
 * a win, watching a spin) and, in the "amazonia" game, plays a random bird call every few seconds.
 * Start stores the component in the static mInstance and puts every element into its starting
 * pose. Outside code changes state through static methods that act on that instance, and most of
 * them return early when there is none. Each state change restarts animations only on the
 * transition, so repeated calls in the same state do nothing.
 */
using UnityEngine;
using System.Collections.Generic;


public class AnimationBg : MonoBehaviour {

	/// <summary>
	/// Values held in mState; setAnimIdle and SetAnimHappy compare against them to detect a real
	/// transition.
	/// </summary>
	private const int IDLE = 0;
	private const int HAPPY = 1;
    private const int ONSPIN = 2;
    public static AnimationBg mInstance;
	public GameObject mcamera;
	public ParticleSystem[] particle;
	public GameObject[] elementsBackground;
	public GameObject[] elementsBird;
    public GameObject[] elementsCat;
	
	private int mState; 
	private float mSfxTime;
	private float mSfxDelay;
	private int mSfxWichSound;
	/// <summary>
	/// Starts at -1 so the first random pick (0..3) never counts as a repeat.
	/// </summary>
	private int mSfxWichSoundPrevious=-1;
	private bool isNeedBirdSong;

	void OnDestroy () {
		mInstance = null;
	}

	// Use this for initialization
	void Start () {
		mInstance=this;
		isNeedBirdSong=false;
        // Only the "amazonia" game gets the bird-song loop and the VBOMan registrations.
        if (DGame.mGameID == "amazonia")
        {
            isNeedBirdSong=true;
            VBOMan.Register (gameObject, 4, 1.0f);
            VBOMan.Register(gameObject, 5, 1.2f);
            VBOMan.Register(gameObject, 6, 1.6f);
            VBOMan.Register(gameObject, 7, 2.0f);
        }
        mState = IDLE;
		// The first call comes after 1.1 to 3.2 s; BirdSoundPlay uses a longer 2.5 to 8.7 s range
		// for later calls.
		mSfxDelay=Random.Range(1.1f,3.2f);
		for (int i=0; i<elementsBackground.Length; ++i)
			BackgroundIdleAnimStart(i);
		for (int i=0; i<elementsBird.Length; ++i)
			BirdAnimation.SetStartValue(elementsBird[i]);
	    for (int i = 0; i < elementsCat.Length; ++i) 
			CatAnimation.SetStartValue(elementsCat[i]); 
		
	}
	
	void BackgroundIdleAnimStart(int i){
		// The start offset is 0.2 times a value from 0 to 1.1, so 0 to 0.22 s into the clip, and
		// neighbouring elements don't sway in lockstep.
		elementsBackground[i].GetComponent<Animation>()["idle"].time=0.2f*Random.Range(0.0f,1.1f);
		elementsBackground[i].GetComponent<Animation>().CrossFade("idle", 0.4f);
		
	}
	
	void BackgroundHappyAnimStart(int i){
		elementsBackground[i].GetComponent<Animation>()["goWild"].time=0.2f*Random.Range(0.0f,1.1f);
		elementsBackground[i].GetComponent<Animation>().CrossFade("goWild", 0.4f);
		
	}	
	
	// Update is called once per frame
	void Update () {
        if (isNeedBirdSong)
            BirdSoundPlay ();
	}
	public void OnVBOHide(int aSymbol){
        if (DGame.mGameID == "amazonia") {
            // Only birds whose mWinSymbolsNumber equals the given symbol react.
            for (int i = 0; i < mInstance.elementsBird.Length; ++i) {
                if (mInstance.elementsBird [i].GetComponent<BirdAnimation> ().mWinSymbolsNumber == aSymbol)
                    BirdAnimation.VBOHide (mInstance.elementsBird [i]);
            }
        }
	}
	public void OnVBOShow(int aSymbol){
        // Birds are not shown during free spins, but OnVBOHide still hides them then.
        if (DGame.mGameID == "amazonia" && BottomGui.mInstance.mSpinState!=BottomGui.SpinState.FreeSpin) {
            for (int i = 0; i < mInstance.elementsBird.Length; ++i) {
                if (mInstance.elementsBird [i].GetComponent<BirdAnimation> ().mWinSymbolsNumber == aSymbol)
                    BirdAnimation.VBOShow (mInstance.elementsBird [i]);
            }
        }
	}
	
	public void BirdSoundPlay(){
		mSfxTime+=Time.deltaTime;
		if (mSfxTime>mSfxDelay){
			mSfxTime=0;
			mSfxDelay=Random.Range(2.5f,8.7f);
			// Integer Random.Range excludes its maximum, so this picks 0..3. A repeat moves on by
			// one with wraparound; for example, previous 3 and draw 3 gives 0. The same call is
			// never played twice in a row.
			mSfxWichSound=Random.Range (0, 4);
			if (mSfxWichSound==mSfxWichSoundPrevious)
				mSfxWichSound=(mSfxWichSound+1)%4;
			mSfxWichSoundPrevious=mSfxWichSound;
			switch (mSfxWichSound) {
			case 0:
				Sfx.PlaySfx ("CotingaSolo");
				break;
			case 1:
				Sfx.PlaySfx ("KakaduSolo");
				break;
			case 2:
				Sfx.PlaySfx ("PapagajSolo");
				break;
			default:
				Sfx.PlaySfx ("TukanSolo");
				break;
			}
		}
	}
	
	public static void setAnimIdle()
	{
		if (mInstance == null) {
			return;
		}
		if (mInstance.mState != IDLE) {
            // SetWatchSpinAnimStart only changes the birds, so coming back from ONSPIN leaves the
            // background clips alone. Birds are reset to idle in both cases.
            if(mInstance.mState != ONSPIN)
                for (int i=0; i<mInstance.elementsBackground.Length; ++i)
                    mInstance.BackgroundIdleAnimStart(i);
			mInstance.mState = IDLE;
			for (int i=0; i<mInstance.elementsBird.Length; ++i)
				BirdAnimation.IdleAnimStart(mInstance.elementsBird[i]);
		}
	}
	
	//win - list all wins
	//type = 0 - win
	//type = 1 - isBigWin
	//type = 2 - isHugeWin
	//type = 3 - isMegaWin
	public static void SetAnimHappy(List<Wining> aWining, int aType, bool aBigWin=false){
		if (mInstance == null)
		{
			return;
		}
        // In the "cats" game a big-win call changes nothing.
        if (aBigWin && DGame.mGameID == "cats")
		{
			return;
		}
		if (mInstance.mState != HAPPY) {
			mInstance.mState = HAPPY;
			for (int i=0; i<mInstance.elementsBackground.Length; ++i)
				mInstance.BackgroundHappyAnimStart(i);
			for (int i=0; i<mInstance.elementsBird.Length; ++i)
				BirdAnimation.HappyAnimStart(mInstance.elementsBird[i], aWining, aType);
			for (int i=0; i<mInstance.elementsCat.Length; ++i)
                CatAnimation.HappyAnimStart(mInstance.elementsCat[i], aWining, aType);
		}
	}
    /// <summary>
    /// Has no null check, so it needs a live instance.
    /// </summary>
    public static void SetWatchSpinAnimStart()
    {
        mInstance.mState = ONSPIN;
        for (int i = 0; i < mInstance.elementsBird.Length; ++i)
            BirdAnimation.WatchSpinAnimStart (mInstance.elementsBird [i]);
    }
    public static void BirdActivate(bool isActive)
	{
		if (mInstance == null)
		{
			return;
		}
		if (!isActive)
		{
			for (int i=0; i<mInstance.elementsBird.Length; ++i)
				BirdAnimation.RunAwayAnimStart(mInstance.elementsBird[i]);
		}
		else
		{
			for (int i=0; i<mInstance.elementsBird.Length; ++i)
				BirdAnimation.RunBackAnimStart(mInstance.elementsBird[i]);
		}
	}
    public static void CatActivate(bool isActive, bool isPanther = true)
    {
        if (mInstance == null)
        {
            return;
        }
        for (int i = 0; i < mInstance.elementsCat.Length; ++i){
            // The first cat element is toggled only when isPanther is true. All other cats always
            // follow isActive.
            if(i!=0|| isPanther)
                mInstance.elementsCat[i].SetActive(isActive);
        }
    }
}
