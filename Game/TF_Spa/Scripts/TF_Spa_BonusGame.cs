using UnityEngine;
using System.Collections.Generic;

// The spa steam bonus. Setup shows the bonus objects (TF_Spa_BonusObject children) while the camera travels to them;
// StartGame steams the screen over (TF_Spa_SteamScreen on the main camera) and the player wipes: every frame the mouse
// button (a touch) is down, Wipe(Input.mousePosition) clears the steam round that screen point. An object wiped clean
// shows the next prize of DGame.GetBonusArray(); a prize of 0, or the last object, ends the game. mAward then holds the
// prizes won, closed by a 0, and the game is sent "OnEndBonusGame"; Close lifts the steam, which hides the objects.
public class TF_Spa_BonusGame : MonoBehaviour {
	static public TF_Spa_BonusGame mInstance ;
	static public int[] mAward = new int[0] ;
	static public float gWipeRange = 0.05f ;	// wipe radius, part of the screen height

	public Texture mSteamMaskTexture ;
	public BonusGameInnerState mState ;

	GameObject mGameGO ;
	TF_Spa_SteamScreen mSteamScreen ;
	List<TF_Spa_BonusObject> mObjects = new List<TF_Spa_BonusObject>() ;
	List<TF_Spa_BonusObject> mToClear = new List<TF_Spa_BonusObject>() ;
	int mAwardNdx ;
	float mWait ;
	bool mWiping ;

	void Awake()
	{
		mInstance = this ;
	}

	void Start () {
		mState = BonusGameInnerState.INACTIVE ;
		mObjects.AddRange(GetComponentsInChildren<TF_Spa_BonusObject>(true)) ;
		HideObjects() ;
	}

	void Update () {
		if(mState == BonusGameInnerState.INGAME)
		{
			// While the steam fades in, mWait holds the fade time, and input is ignored.
			if(mWait > 0)
			{
				mWait -= Time.deltaTime ;
				return ;
			}
			bool down = Input.GetMouseButton(0) ;
			if(down)
			{
				// The wipe sound plays only at the start of a press, not on every frame of a drag.
				if(!mWiping)
				{
					mGameGO.SendMessage("PlaySfx", "Wipe" + Random.Range(0, 3)) ;
				}
				Wipe(Input.mousePosition) ;
			}
			mWiping = down ;
		}
		if(mState == BonusGameInnerState.OVER_WAIT)
		{
			mWait -= Time.deltaTime ;
			// After the 2 s set by Over, the game is told the bonus ended. The state reaches
			// INACTIVE only in HideObjects.
			if(mWait < 0)
			{
				mState = BonusGameInnerState.CAMGOBACK ;
				mGameGO.SendMessage("OnEndBonusGame") ;
			}
		}
	}

	public void Setup(int aLine)
	{
		Debug.Log("spa bonus game setup, line : " + aLine);
		mGameGO = DGame.mInstance.gameObject ;
		mSteamScreen = DGame.GetMyMainCamera().GetComponent<TF_Spa_SteamScreen>() ;
		mAward = DGame.mInstance.GetBonusArray() ;
		mAwardNdx = 0 ;
		for(int i = 0 ; i < mObjects.Count ; i ++)
		{
			mObjects[i].gameObject.SetActive(true) ;
			// Clears prize text left over from a previous round.
			SetPrizeText(mObjects[i], string.Empty) ;
		}
		mGameGO.SendMessage("StartBonusMusic") ;
		mState = BonusGameInnerState.CAMGOIN ;
	}

	public void StartGame()
	{
		mToClear.Clear() ;
		for(int i = 0 ; i < mObjects.Count ; i ++)
		{
			mObjects[i].Setup() ;
			mToClear.Add(mObjects[i]) ;
		}
		mSteamScreen.DoSteam() ;
		mWait = mSteamScreen.GetFadeTime() ;
		mWiping = false ;
		mState = BonusGameInnerState.INGAME ;
	}

	// a wipe at a screen point; also a host's way in: SendMessage("Wipe", screenPos) to this object
	public void Wipe(Vector3 aScreenPos)
	{
		if(mState != BonusGameInnerState.INGAME || mWait > 0)
		{
			return ;
		}
		aScreenPos.z = 0 ;
		// The range is in pixels: on a 1080-pixel-high screen, 0.05 gives 54.
		float range = Screen.height * gWipeRange ;
		// Walks backward so RemoveAt skips nothing. It stops as soon as Cleared ends the game, so
		// one wipe cannot reveal objects past the last prize.
		for(int i = mToClear.Count - 1 ; i >= 0 && mState == BonusGameInnerState.INGAME ; i --)
		{
			TF_Spa_BonusObject bo = mToClear[i] ;
			if(bo.Check(aScreenPos, range))
			{
				mToClear.RemoveAt(i) ;
				Cleared(bo) ;
			}
		}
	}

	void Cleared(TF_Spa_BonusObject aObject)
	{
		// Running past the end of the array counts as a 0 and ends the game.
		int prize = (mAwardNdx < mAward.Length) ? mAward[mAwardNdx] : 0 ;
		mAwardNdx ++ ;
		aObject.Cleared() ;
		SetPrizeText(aObject, BottomMiniGameGui.GetRewardString(prize)) ;
		mGameGO.SendMessage("PlaySfx", "Puff") ;
		Debug.Log("spa bonus object cleared, prize : " + prize);
		if(prize <= 0 || mToClear.Count == 0)
		{
			Over() ;
		}
	}

	void SetPrizeText(TF_Spa_BonusObject aObject, string aText)
	{
		TextMesh tm = aObject.GetComponentInChildren<TextMesh>() ;
		if(tm != null)
		{
			tm.text = aText ;
		}
	}

	void Over()
	{
		// Example: with {20, 0, 40}, clearing 20 and then 0 leaves mAwardNdx at 2, and the array
		// becomes {20, 0, 0}.
		if(mAwardNdx < mAward.Length)
		{
			mAward[mAwardNdx] = 0 ;		// the prizes won end here
		}
		mWait = 2 ;
		mState = BonusGameInnerState.OVER_WAIT ;
	}

	public void Close()
	{
		mGameGO.SendMessage("StopBonusMusic") ;
		mSteamScreen.EndSteam() ;
		mState = BonusGameInnerState.HIDING ;
	}

	// TF_Spa_SteamScreen calls it when the fridge has faded back in
	public void HideObjects()
	{
		for(int i = 0 ; i < mObjects.Count ; i ++)
		{
			mObjects[i].Hide() ;
			mObjects[i].gameObject.SetActive(false) ;
		}
		mState = BonusGameInnerState.INACTIVE ;
	}
}
