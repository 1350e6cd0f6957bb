/*
 * Runs the cocktail bonus mini game as a state machine that Update advances one frame at a time.
 * MiniGameInit loads the award list, swings the bartender and game space aside, and starts the
 * sequence: an intro popup, the mini bonus icons growing in, particles, and then player taps.
 * OnClickMiniBonus handles each tap until one of them ends the round. PopUpEnd clears mDialogOn,
 * and the dialog states wait on that flag before moving on; mCnt is a shared timer that is reset
 * at every state change. After the end popup the scene is restored, a BonusCoctail prefab is
 * spawned and CoctailGame.EndBonus is called.
 */
using UnityEngine;
using System.Collections;

public class CoctailBonusGameMan : MonoBehaviour {

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null before Start has run and after this
	/// object is destroyed.
	/// </summary>
	public static 	CoctailBonusGameMan 	mInstance;
	private 		GameObject 				goMiniCoctail;
	/// <summary>
	/// mMiniBonus, mMiniLabel, mMiniBonusPart and mCircleAngle are paired by index. The label loops
	/// read mMiniBonus[i], so mMiniLabel must not be longer than mMiniBonus.
	/// </summary>
	public 			GameObject[] 			mMiniBonus;
	public 			UILabel[] 				mMiniLabel;
	private 		ParticleSystem[] 		mMiniBonusPart;
	/// <summary>
	/// -1 means no bonus loop sound is playing. ShowEndDialog stops the loop and resets this to -1,
	/// so StartDialog can start it again next round.
	/// </summary>
	private 		int 					mBonusLoopSfxHandler 	= -1;
	
	
	private 		GameObject 				mBarista;					
	private 		GameObject 				mGameSpace;					
	private 		Vector3 				mBaristaStartPos;
	private 		Vector3 				mGameSpaceStartPos;
	
	private 		int 					mWinCoins;
	private 		int 					mCountAward;
	
	private 		Vector2 				mCircleCenter;
	private 		float	 				mCircleRadius;
	private 		float	 				mCircleSpeed;
	private 		float[]	 				mCircleAngle;
	
	private	enum BonusGameState {
		NOP,
		StartCamera,
		StartDialog,
		StartParticle,
		PlayBonus,
		Done,
		ShowEndDialog,
		EndDialog,
		EndBonus,
	};
	private BonusGameState mState;
	/// <summary>
	/// Award for each tap in order, indexed by mCountAward. A value of 0 or less ends the round on
	/// that tap.
	/// </summary>
	private int[] mAward;
	
	/// <summary>
	/// Seconds spent in the current state; every state transition sets it back to 0.
	/// </summary>
	private float mCnt;
	private bool mDialogOn;
	
	private void OnDestroy()
	{
		mInstance = null;
	}
	
	// Use this for initialization
	void Start () {
		mInstance = this;
		
		mState = BonusGameState.NOP;
		gameObject.transform.localPosition = new Vector3(100, 0, 0);
		
		mBarista = GameObject.Find("Bartender_Twofish");
		mGameSpace = GameObject.Find("GameSpace");
		
		// Each icon starts hidden at scale zero. Its child named by its index ("0", "1", ...) gets
		// its collider enabled, and that index is what OnClickMiniBonus parses back from the
		// clicked button's name.
		mMiniBonusPart = new ParticleSystem[mMiniBonus.Length];
		for (int i = 0; i < mMiniBonus.Length; i++){
			mMiniBonus[i].transform.localScale = Vector3.zero;
			GameObject goMini = MyTools.FindObjectReq(mMiniBonus[i], i.ToString());
			goMini.GetComponent<Collider>().enabled = true;
			
			// Particles are stopped and deactivated here until MiniGameInit reactivates them.
			mMiniBonusPart[i] = MyTools.FindObjectReq(mMiniBonus[i], "ParticleBurst").GetComponent<ParticleSystem>();
			if (mMiniBonusPart[i] != null){
				mMiniBonusPart[i].Stop();
				mMiniBonusPart[i].gameObject.SetActive(false);
			}
		}
		
		for (int i = 0; i < mMiniLabel.Length; i++){
			mMiniLabel[i].text = string.Empty;
			mMiniLabel[i].gameObject.transform.localPosition = mMiniBonus[i].gameObject.transform.localPosition;
			mMiniLabel[i].gameObject.transform.localScale = Vector3.zero;
		}
		
		// 4 * 2π / 60 ≈ 0.419 radians per second, which is four full turns per minute along the
		// path in MovingCircle.
		mCircleSpeed = 4.0f * (2 * Mathf.PI / 60.0f); 
		mCircleRadius = 220f;
		mCircleCenter = Vector2.zero;
		mCircleAngle = new float[mMiniBonus.Length];
		for (int i = 0; i < mMiniBonus.Length; i++){
			mCircleAngle[i] = i * 45;
		}
	}
	/// <summary>
	/// Must run after Start, because it uses mMiniBonusPart, mBarista and mGameSpace, which Start
	/// sets. It resets the icons, labels and totals for a new round and puts the state machine into
	/// StartCamera.
	/// </summary>
	public void MiniGameInit()
	{
		for (int i = 0; i < mMiniBonus.Length; i++){
			mMiniBonus[i].transform.localScale = Vector3.zero;
			GameObject goMini = MyTools.FindObjectReq(mMiniBonus[i], i.ToString());
			goMini.GetComponent<Collider>().enabled = true;
			
			if (mMiniBonusPart[i] != null){
				mMiniBonusPart[i].gameObject.SetActive(true);
				mMiniBonusPart[i].Stop();
			}
		}
		
		for (int i = 0; i < mMiniLabel.Length; i++){
			mMiniLabel[i].text = string.Empty;
			mMiniLabel[i].gameObject.transform.localScale = Vector3.zero;
			
			GameObject goShaker = MyTools.FindObjectReq(mMiniBonus[i], "sprBg");
			// Each shaker sprite is reset to its first frame with its animation off until
			// MiniBonusTap turns it on.
			goShaker.GetComponent<UISprite>().spriteName = "symbol_bonus_0001";
			goShaker.GetComponent<UISpriteAnimation>().loop = true;
			goShaker.GetComponent<UISpriteAnimation>().enabled = false;
		}
		
		mWinCoins = 0;
		mCountAward = 0;
		mAward = DGame.mInstance.GetBonusArray();
		
		// Start positions are captured before the tweens so that EndDialog can move everything
		// back to them.
		mBaristaStartPos = mBarista.transform.localPosition;
		mGameSpaceStartPos = mGameSpace.transform.localPosition;
				
		iTween.RotateAdd(mBarista.gameObject, iTween.Hash("amount", new Vector3(0, 20, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true, "delay", 0));
		
		iTween.MoveTo(mBarista.gameObject, iTween.Hash("x", 0.86f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
		iTween.MoveTo(mGameSpace.gameObject, iTween.Hash("y", 16, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
		
		mCnt = 0;
		mState = BonusGameState.StartCamera;
	}
	public void OnClickMiniBonus()
	{
		// The clicked button's name is parsed as the icon index; a name that is not a number makes
		// int.Parse throw.
		int tNumb = int.Parse(UIButton.current.name);
		
		// Disabling the collider stops the same icon from being tapped twice.
		UIButton.current.GetComponent<Collider>().enabled = false;
		
		if (mMiniBonusPart[tNumb] != null){
			mMiniBonusPart[tNumb].Play();
		}
		
		// A tap finishes the round when its award is 0 or less, when seven taps are already
		// counted, or on the fourth tap with a local server. Example: for awards {50, 30, 0}, the
		// taps show +50 and +30, then the third tap shows "Cocktail Finished!" with mWinCoins at
		// 80. The finishing tap adds no coins.
		if (mAward[mCountAward] <= 0 || mCountAward >= 7 || 
		(DGame.IsLocalServer() && mCountAward == 3))
		{
			Sfx.PlaySfx("minigame_finaliconTap");
			mMiniLabel[tNumb].text = "Cocktail\nFinished!";
			
			// All colliders are disabled so no further taps register, and every icon except the
			// tapped one shrinks away.
			for (int i = 0; i < mMiniBonus.Length; i++){
				GameObject goMini = MyTools.FindObjectReq(mMiniBonus[i], i.ToString());
				goMini.GetComponent<Collider>().enabled = false;
				
				if (i != tNumb){
					iTween.ScaleTo(mMiniBonus[i], iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
				}
			}
			
			mCnt = 0;
			mState = BonusGameState.ShowEndDialog;
		} else {
			Sfx.PlaySfx("minigame_iconTap");
			
			mWinCoins += mAward[mCountAward];
			mMiniLabel[tNumb].text = "+"+ mAward[mCountAward];
		}
		
		StartCoroutine(MiniBonusTap(tNumb));
		// The counter advances after both branches, so the next tap reads the next award.
		++mCountAward;
	}
	/// <summary>
	/// Plays the tapped icon's sprite animation and waits one second. It then spins and shrinks the
	/// icon while the label text set by OnClickMiniBonus grows to full size at the same spot,
	/// because Start moved each label to its icon's position.
	/// </summary>
	private IEnumerator MiniBonusTap(int mNumb)
	{
		GameObject goShaker = MyTools.FindObjectReq(mMiniBonus[mNumb], "sprBg");
		goShaker.GetComponent<UISpriteAnimation>().loop = true;
		goShaker.GetComponent<UISpriteAnimation>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		iTween.ScaleTo(mMiniBonus[mNumb], iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
		iTween.RotateAdd(mMiniBonus[mNumb], iTween.Hash("amount", new Vector3(0, 0, 360), "time", 1f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true, "delay", 0));
		
		iTween.ScaleTo(mMiniLabel[mNumb].gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
		Sfx.PlaySfx("minigame_textout");
	}
	private IEnumerator WinBack(int mNumb)
    {
		yield return new WaitForSeconds(2f);
		
		iTween.ScaleTo(mMiniLabel[mNumb].gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
	}
	
	/// <summary>
	/// Each call advances every icon's angle by mCircleSpeed per second and places the icon and its
	/// label on an ellipse with radii 400 by 200 around mCircleCenter. For example, an angle of 0
	/// gives the position (400, 0).
	/// </summary>
	private void MovingCircle()
	{
		for (int i = 0; i < mMiniBonus.Length; i++){
			mCircleAngle[i] += mCircleSpeed * Time.deltaTime;
			
			float x = 400 * Mathf.Cos(mCircleAngle[i]);
			float y = 200 * Mathf.Sin(mCircleAngle[i]);
			
			mMiniBonus[i].transform.localPosition = new Vector3(mCircleCenter.x + x, mCircleCenter.y + y, mMiniBonus[i].transform.localPosition.z);
			mMiniLabel[i].transform.localPosition = new Vector3(mCircleCenter.x + x, mCircleCenter.y + y, mMiniLabel[i].transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Clears mDialogOn so that StartDialog and EndDialog, which wait on it, can proceed; aId is
	/// not read.
	/// </summary>
	public void PopUpEnd(int aId)
	{
		mDialogOn = false;
	}
	
	// Update is called once per frame
	void Update () {
		// NOP and PlayBonus do nothing each frame. PlayBonus moves on only when OnClickMiniBonus
		// sets ShowEndDialog.
		switch (mState){
			case BonusGameState.NOP:
			break;
			case BonusGameState.StartCamera:
				mCnt += Time.deltaTime;
				if (mCnt > 0.5f){
					// Mutes the main game music before the start popup; EndDialog restores it.
					Sfx.SetSfxVolume(CoctailGame.mCoctailGame.mMusicSfxHandler, 0, true);
					
					mDialogOn = true;
					InGameGui.PopUpTableActivate(InGameGui.PopUpState.CoctailMiniGameStart, string.Empty, gameObject, 1);
					
					mCnt = 0;
					mState = BonusGameState.StartDialog;
				}
			break;
			case BonusGameState.StartDialog:
				if (!mDialogOn){
					// The loop is started only if neither this loop nor CoctailGame's free loop is
					// already playing.
					if (mBonusLoopSfxHandler < 0 && CoctailGame.mCoctailGame.mFreeLoopSfxHandler < 0){
						mBonusLoopSfxHandler = Sfx.PlaySfx("Minigame");
					}
					
					// Destroys the BonusCoctail spawned at the end of the previous round.
					if (goMiniCoctail != null){
						Destroy(goMiniCoctail);
					}
					
					mCnt += Time.deltaTime;
					// After the dialog closes, waits 0.5 s and then grows the icons to 0.7 with a
					// full spin over 1 s.
					if (mCnt > 0.5f){
						float dScale = 0.7f;
						for (int i = 0; i < mMiniBonus.Length; i++){
							iTween.ScaleTo(mMiniBonus[i], iTween.Hash("x", dScale, "y", dScale, "z", dScale, "time", 1f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
							iTween.RotateAdd(mMiniBonus[i], iTween.Hash("amount", new Vector3(0, 0, 360), "time", 1f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true, "delay", 0));
						}
						
						mCnt = 0;
						mState = BonusGameState.StartParticle;
					}
				}
			break;
			case BonusGameState.StartParticle:
				mCnt += Time.deltaTime;
				// The 1 s wait covers the grow tween before the particles start.
				if (mCnt > 1f){
					for (int i = 0; i < mMiniBonus.Length; i++){
						if (mMiniBonusPart[i] != null){
							mMiniBonusPart[i].Play();
						}
					}
					
					mCnt = 0;
					mState = BonusGameState.PlayBonus;
				}
			break;
			case BonusGameState.PlayBonus:
			break;
			case BonusGameState.ShowEndDialog:
				mCnt += Time.deltaTime;
				// The 2 s wait lets the final tap's MiniBonusTap finish showing its label.
				if (mCnt > 2f){
					for (int i = 0; i < mMiniBonus.Length; i++){
						iTween.ScaleTo(mMiniBonus[i], iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.2f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
						
						if (mMiniBonusPart[i] != null){
							mMiniBonusPart[i].Stop();
						}
					}
					for (int i = 0; i < mMiniLabel.Length; i++){
						iTween.ScaleTo(mMiniLabel[i].gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.2f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
					}
					
					if (mBonusLoopSfxHandler >= 0){
						Sfx.StopSfx(mBonusLoopSfxHandler);
						mBonusLoopSfxHandler = -1;
					}
					
					mDialogOn = true;
					InGameGui.PopUpTableActivate(InGameGui.PopUpState.CoctailMiniGameEnd, string.Empty + mWinCoins, gameObject, 1);
					
					mCnt = 0;
					mState = BonusGameState.EndDialog;
				}
			break;
			case BonusGameState.EndDialog:
				if (!mDialogOn){
					for (int i = 0; i < mMiniBonusPart.Length; i++){
						if (mMiniBonusPart[i] != null){
							mMiniBonusPart[i].gameObject.SetActive(false);
						}
					}
					
					// Music is restored only when the free loop is not playing, which matches the
					// check in StartDialog.
					if (CoctailGame.mCoctailGame.mFreeLoopSfxHandler < 0){
						Sfx.SetSfxVolume(CoctailGame.mCoctailGame.mMusicSfxHandler, 1.0f, true);
					}
					
					// Reverses the 20 degree turn and the moves made in MiniGameInit.
					iTween.RotateAdd(mBarista.gameObject, iTween.Hash("amount", new Vector3(0, -20, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true, "delay", 0));
		
					iTween.MoveTo(mBarista.gameObject, iTween.Hash("x", mBaristaStartPos.x, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
					iTween.MoveTo(mGameSpace.gameObject, iTween.Hash("y", mGameSpaceStartPos.y, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
				
					// The reference is kept so the next round's StartDialog destroys this prefab.
					goMiniCoctail = MyTools.AddChildPrefab(null, "Prefabs/BonusCoctail", -1, true);	
					
					mCnt = 0;
					mState = BonusGameState.EndBonus;
				}
			break;
			case BonusGameState.EndBonus:
				mCnt += Time.deltaTime;
				// The 0.5 s wait matches the return tweens before control passes back to
				// CoctailGame.
				if (mCnt > 0.5f){
					CoctailGame.mCoctailGame.EndBonus();
					
					mCnt = 0;
					mState = BonusGameState.NOP;
				}
			break;
		}
	}
}
