/*
 * Drives the spa slot machine on top of DGame. Each Update runs the base loop and then steps small
 * phase counters: the first-run tutorial popup, the free-spin start and end popups, the bonus mini
 * game and the delayed looping spin sound. A winning spin runs as a cascade: StartCascade shows
 * the paylines, TrailSegmentLeft hides the winning tiles and starts the collapse, CollapseDone
 * counts finished reels, and DoCascade then chains the next winning round, a big-win popup,
 * banking, the bonus game and free spins. Every popup opened here sets mDialogOn, and the waiting
 * phases move on only after PopUpEnd clears it.
 */
using UnityEngine;
using System;
using System.Timers;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

public class SPAGame : DGame
{
	private enum State
	{
		NOP = 0,
		PLEffect,
		MiniGameA,
		BigWin
	}
	
	#region Vars
	public static SPAGame mSpaInstance;
	/// <summary>
	/// Static, so the tutorial popup in Update opens once per run of the program, not once per game
	/// instance.
	/// </summary>
	private static bool mNeedCascadeDialog = true;
	
	private State mState;
	private float mAnimCnt;
	private int mPLAnimPhase;
	/// <summary>
	/// Payline and count last seen by DoIsAnimatingPayLine; when either changes, mPlayAnimTimer
	/// restarts.
	/// </summary>
	private int mPLAPayLine, mPLACount;
	/// <summary>
	/// Handle of the looping spin sound, kept so ReelStopped can stop it when the last reel stops.
	/// </summary>
	private int mSpinHandler;
	private float mSpinTime;
	/// <summary>
	/// Set to 1 by ReelStartSound while the looping spin sound is pending; Update plays it and sets
	/// this back to 0.
	/// </summary>
	private int mSpinPhase;
	private int mPLEffectCnt;
	/// <summary>
	/// Handshake with the popups: set whenever a popup is opened here and cleared in PopUpEnd; the
	/// phase machines wait for false before going on.
	/// </summary>
	private bool mDialogOn;
	private float mCnt;
	/// <summary>
	/// A value of 0 means idle; Update calls DoPrepareFreeSpinPhase only while this is positive,
	/// and the same holds for the end phase below.
	/// </summary>
	private int mPrepareFreeSpinPhase;
	private int mEndFreeSpinPhase;
	private Vector3 mCameraStartPos;
	private Vector3 mSlotMachineStartPos;
	public GameObject mBonusGameGO;
	/// <summary>
	/// Seconds since the current payline animation began; DoIsAnimatingPayLine compares it with 1.9
	/// or 3 seconds.
	/// </summary>
	private float mPlayAnimTimer = 0;
	public GameObject mBigWinGO;
	private int mMusicSfxHandler = -1;
	
	public GameObject mFreeSpinTalca;
	public GameObject mAvatar;
	
	// Bonus game
	private TF_Spa_BonusGame mBonusGame;
	private int mBonusGamePhase;
	
	// Cascade
	private List<GameObject> mStartWildEffect = new List<GameObject>();
	/// <summary>
	/// Number of free-spin counter lamps turned so far, which is also the index of the next lamp to
	/// turn.
	/// </summary>
	private int mWinCascade = 0;
	/// <summary>
	/// Countdown in seconds, shared by the cascade states and the tutorial counter animation.
	/// </summary>
	private float mCascadeCnt;
	
	private enum CascadeState
	{
		NOP = 0,
		ShowPaylines,
		StartCollapseAnim,
		DoCollapseAnim,
		BigWin,
		CheckBonus,
		PlayBonus,
		CheckFreeSpin,
		FinishCollapse
	}
	
	private CascadeState mCascadeState;
	/// <summary>
	/// Index into mCollapseInfo of the round being shown; round 0 also supplies the whole spin's
	/// big win, bonus, free spins and bank amounts.
	/// </summary>
	private int mCascadeRound;
	/// <summary>
	/// Reels finished collapsing this round: null reels count at once, the rest through
	/// CollapseDone; DoCascade waits until it equals the reel count.
	/// </summary>
	private int mCollapseReelNdx;

	
	//this popup show at the first time when spa free-spin won
	private int mCascadeDialogPhase;
	#endregion

	#region DG
	/// <summary>
	/// Clears the static instance before GameDestroy, so nothing reaches a destroyed game through
	/// mSpaInstance.
	/// </summary>
	new private void OnDestroy ()
	{
		mSpaInstance = null;
		GameDestroy ();
	}
	
	/// <summary>
	/// Hides DGame's Awake; base.Awake runs after the tile scale, game id and atlas are set and
	/// before the spa sounds are registered.
	/// </summary>
	new private void Awake()
	{
		mSpaInstance = this;
		Tile3D.gScale = 0.7f;
		mGameID = "spa";
		mAtlas = GetUIAtlas ("Atlases/SM_Spa_Anims");
		
		base.Awake ();
		
		mPayLineMan.SetShowSfx("PaylineAnim"); // temp
		
		LoadBaseSfx ();
		
		Sfx.CreateSfxPlayer ("sfx/spa/");
		
		Sfx.AddSfx ("Music", "spa_music", true, true, true);
		Sfx.AddSfx ("SpinStart", "tarcsa eleje", true, false, false);
		Sfx.AddSfx ("SpinStop", "tarcsa vege", true, false, false);
		Sfx.AddSfx ("Spin", "tarcsa", true, true, false);
		Sfx.AddSfx ("Puff", "spa_ai_puff", true, false, false);
		Sfx.AddSfx ("BigWild", "spa_big_wild", true, false, false);
		Sfx.AddSfx ("FSCounterUp", "spa_fs_counter_up", true, false, false);
		Sfx.AddSfx ("PaylineAnim", "spa_payline_anim", true, false, false);
		Sfx.AddSfx ("Wipe0", "wipe0", false, false, false);
		Sfx.AddSfx ("Wipe1", "wipe1", false, false, false);
		Sfx.AddSfx ("Wipe2", "wipe2", false, false, false);
		
		mSpinPhase = 0;
		mPLEffectCnt = 0;
		mDialogOn = false;
		mPrepareFreeSpinPhase = 0;
		mEndFreeSpinPhase = 0;
		mWinCascade = 0;
		
		// mBonusGameGO must be assigned and must carry a TF_Spa_BonusGame, because the result is
		// used later without a null check.
		mBonusGame = mBonusGameGO.GetComponent< TF_Spa_BonusGame > ();
		
		// Move avatar based on aspect ratio.
		float mask = ((float)Screen.width / (float)Screen.height);
		mask -= 1.7777778f; // screen aspect ratio 16 : 9
		Vector3 pos = mAvatar.transform.position;
		// Shifts the avatar 5.5 units per unit of aspect ratio away from 16:9; a 4:3 screen gives
		// 1.333 - 1.778 = -0.444, which moves it about 2.44 units right.
		pos.x -= (mask * 5.5f);
		mAvatar.transform.position = pos;
	}

	private void Start()
	{
		SymbolHelper3D.The.Init ();
		// Cascade mode is set before base.Start runs.
		mIsCascadeMode = true;
		base.Start ();
		
		mState = State.NOP;
		mMusicSfxHandler = Sfx.PlaySfx ("Music");
		mCameraStartPos = GetMyMainCamera ().gameObject.transform.localPosition;
		mSlotMachineStartPos = gameObject.transform.localPosition;
		
		mCascadeState = CascadeState.NOP;
		mCascadeDialogPhase = 0;
	}

	/// <summary>
	/// Runs at each spin start: clears the counter lamps and fades any wild smoke left from the
	/// previous spin.
	/// </summary>
	override public void GameSpecificStartSpin ()
	{
		// Clear this because the new bool values are inited.
		TF_Spa_FsCounterRoot.The.Reset ();
		
		StopWildEffect ();
	}
	
	private void OnDisable ()
	{
		// Removes every sound registered under the spa path whenever the component is disabled.
		Sfx.RemoveAllSfxByPath ("sfx/spa/");
	}

	private void Update()
	{
		// Update function is needed for base!
		base.Update ();
		
		// At the first time when cascades in spa opens a popup!
		if (mNeedCascadeDialog)
		{
			// The flag is cleared first, so the popup opens once; phase 1 then animates the
			// counter while the popup is up.
			mNeedCascadeDialog = false;
			mDialogOn = true;
			InGameGui.PopUpTableActivate (InGameGui.PopUpState.SpaFreeSpinTutorial, string.Empty, gameObject, 1);
			mCascadeDialogPhase = 1;
			mCascadeCnt = 0;
		}
		else if (mCascadeDialogPhase == 1)	// start the counter after the popup close
		{
			if (mDialogOn)
			{
				mCascadeCnt += Time.deltaTime;
				if (mCascadeCnt > 0.5f)
				{
					// One lamp turns each 0.5 seconds, up to 8 of them, so about four have turned
					// after 2.1 seconds; subtracting keeps the leftover time.
					mCascadeCnt -= 0.5f;
				
					if (mWinCascade < 8)
					{
						StepCascadeCounter ();
					}
				}
			}
			else
			{
				// After the popup closes, the lamps and counters reset so real play starts from
				// zero.
				TF_Spa_FsCounterRoot.The.Reset ();
				mCascadeCnt = 0;
				mWinCascade = 0;
				mCascadeDialogPhase = 0;
			}
		}
		
		if (mPrepareFreeSpinPhase > 0)
		{
			DoPrepareFreeSpinPhase ();
		}
		if (mEndFreeSpinPhase > 0)
		{
			DoEndFreeSpinPhase ();
		}
		
		switch (mState)
		{
		case State.MiniGameA:
			DoMiniGameA ();
			break;
		}

		mPlayAnimTimer += Time.deltaTime;
		
		// ReelStopSpin
		if (mSpinPhase > 0)
		{
			mSpinTime += Time.deltaTime;
			// The loop sound follows ReelStartSound's start sound by half a second.
			if (mSpinTime >= 0.5f)
			{
				mSpinHandler = Sfx.PlaySfx ("Spin");
				mSpinPhase = 0;
			}
		}
	}
	#endregion

	#region Cascade
	private void StepCascadeCounter()
	{
		// Does nothing once every lamp reported by GetCounterCount is on, so extra steps are
		// harmless.
		if (mWinCascade < TF_Spa_FsCounterRoot.The.GetCounterCount ())
		{
			TF_Spa_FsCounterRoot.The.Turn (mWinCascade);
			mWinCascade++;
			Sfx.PlaySfx ("FSCounterUp");
		}
	}
	
	override public void PlayScatterSfx (int aSymbol)
	{
		// Only symbols 9, 10 and 11 play a stop sound here; every other symbol stays silent.
		if (aSymbol == 9) // Free spin
		{
			Sfx.PlaySfx ("Reel_stop_fs");   // "A labdas allat hang stop reszerol"
		}
		else if (aSymbol == 10 || aSymbol == 11) // Bonus game
		{
			Sfx.PlaySfx ("Reel_stop_bonus");
		}
	}
	
	/// <summary>
	/// Resets the per-spin cascade state and shows the first round's wins; the payline trail then
	/// drives TrailSegmentLeft.
	/// </summary>
	override public void StartCascade()
	{
		mCollapseReelNdx = 0;
		mCascadeCnt = 0.0f;
		mPLAPayLine = -1;
		mStopTrailAtLastWinner = true;
		mCascadeRound = 0;
		mCascadeState = CascadeState.ShowPaylines;
		mStopTrailAtLastWinner = true;
		mPayLineMan.ShowWin (mWinnings, true);
	}
	
	/// <summary>
	/// Per-frame cascade state machine. ShowPaylines and PlayBonus do nothing here:
	/// TrailSegmentLeft and SplineMoverAtHome move them on.
	/// </summary>
	override public void DoCascade ()
	{
		switch (mCascadeState)
		{
		case CascadeState.ShowPaylines:
			// After the end of showing the paylines then we start the animations.
			// In this case something irrelevant fo the pay-lines!
			break;
		
		case CascadeState.StartCollapseAnim:
			mCascadeCnt -= Time.deltaTime;
			if (mCascadeCnt <= 0.0f)
			{
				StopWildEffect ();
				
				StepCascadeCounter ();
				// Reels with collapse data start a Collapse coroutine with this game object; reels
				// without it count as done at once.
				for (int i = 0; i < mCollapseInfo[mCascadeRound].mReels.Count; i++)
				{
					if (mCollapseInfo[mCascadeRound].mReels[i] != null)
					{
						StartCoroutine (mReels[i].Collapse (0.0f, 
								mCollapseInfo[mCascadeRound].mReels[i].mTileExpolode,
								mCollapseInfo[mCascadeRound].mReels[i].mNewSymbols, gameObject));
					}
					else
					{
						mCollapseReelNdx++;
					}
				}
				mCascadeState = CascadeState.DoCollapseAnim;
			}
			break;
		
		case CascadeState.DoCollapseAnim:
			if (mCollapseReelNdx == mCollapseInfo[mCascadeRound].mReels.Count)
			{
				// Check next winning payline if we have.
				float lWinCheck = 0;
				// The next round's value is the sum of its mWin entries plus the first entry's
				// mAllPowerupWon; wins of 20 and 5 with 10 powerup give 35, so another round runs.
				// With no next round the value stays 0.
				if (mCollapseInfo.Count > mCascadeRound + 1)
				{
					for (int i = 0; i < mCollapseInfo[mCascadeRound + 1].mWining.Count; i++)
					{
						lWinCheck += mCollapseInfo[mCascadeRound + 1].mWining[i].mWin;
						if (i == 0)
						{
							lWinCheck += mCollapseInfo[mCascadeRound + 1].mWining[i].mAllPowerupWon;
						}
					}
				}
				
				if (lWinCheck > 0)
				{
					// Increment "mCascadeRound" and start the pay-line animation cycle.
					mCascadeRound++;
					mWinnings = mCollapseInfo[mCascadeRound].mWining;
					mPlayAnimTimer = 0;
					mPLAPayLine = -1;
					mPayLineMan.ShowWin (mWinnings, true);
					mCollapseReelNdx = 0;
					mCascadeState = CascadeState.ShowPaylines;
				}
				else if (mCollapseInfo[0].mBigWin > 0 && mFreeSpinCount < 0)
				{
					// The big-win popup appears only when round 0 has a big win and mFreeSpinCount
					// is negative; the amount shown is truncated to an int.
					mDialogOn = true;
					InGameGui.PopUpTableActivate (InGameGui.PopUpState.SpaBigWin,
							string.Empty + (int)mCollapseInfo[0].mAllwining, gameObject, 1);
					mCascadeState = CascadeState.BigWin;
				}
				else
				{
					// Bank update, end cascade part.
					DoBank (mCollapseInfo[0].mAllwining, mCollapseInfo[0].mAllPowerupWining);
					// Banks the whole spin's totals from round 0, then waits 0.5 seconds before
					// checking for a bonus.
					mCascadeState = CascadeState.CheckBonus;
					mCascadeCnt = 0.5f;
				}
			}
			break;
		
		case CascadeState.BigWin:
			if (mDialogOn == false)  // No popup available.
			{
				// MEGJEGYZES: mivel a szimbolum 'wild'-unk lecserelodtek.
				// Ekkor a mWinnngs-nak nem szabadna 'wild'-nak lennie ezert azt 'normal'-ra allitjuk at.
				mWinnings[0].mWinClass = 0;
				// Banking waits until the big-win popup has closed, then moves to CheckBonus after
				// only 0.01 seconds.
				DoBank (mCollapseInfo[0].mAllwining, mCollapseInfo[0].mAllPowerupWining);
				mCascadeState = CascadeState.CheckBonus;
				mCascadeCnt = 0.01f;
				BottomGui.mInstance.AfterBigWinCheckAutoSpin();
			}
			break;
		
		case CascadeState.CheckBonus:
			mCascadeCnt -= Time.deltaTime;
			if (mCascadeCnt <= 0.0f)
			{
				if (mCollapseInfo[0].mBonusGame)
				{
					// The cascade state stays PlayBonus, so SplineMoverAtHome sees it is not NOP
					// and comes back to CheckFreeSpin instead of calling EndBonus.
					StartBonus ();
					mCascadeState = CascadeState.PlayBonus;
				}
				else
				{
					mCascadeState = CascadeState.CheckFreeSpin;
					mCascadeCnt = 0.01f;
				}
			}
			break;
		
		case CascadeState.PlayBonus:
			// Cascade function continue after the minigame.
			break;
		
		case CascadeState.CheckFreeSpin:
			mCascadeCnt -= Time.deltaTime;
			if (mCascadeCnt <= 0.0f)
			{
				if (mCollapseInfo[0].mFreeSpinsWon > 0) 
				{
					// Start freespin auto play enabled and skip grow after tiles collapse.
					// Exist freespin.
					StopCascade (true);
					
					mFreeSpinButtonActive = true;
					mGameState = GameState.WaitForSpinPress;
					PrepareFreeSpin ();
				}
				else
				{
					mCascadeState = CascadeState.FinishCollapse;
				}
			}
			break;
		
		case CascadeState.FinishCollapse:
			// End cascade.
			StopCascade (false);
			break;
		}
	}
	
	/// <summary>
	/// Returns the cascade to NOP; with aFromFreespin the game waits for a spin press, otherwise
	/// EndCascade runs.
	/// </summary>
	private void StopCascade (bool aFromFreespin)
	{
		// Stop cascade and make done!!! And the cascade state is NOP!
		mCascadeState = CascadeState.NOP;
		mWinCascade = 0;
		mStopTrailAtLastWinner = false;   // Trail line is hide.
		if (aFromFreespin)
		{
			// Free spin flags.
			mWinPhase = WinPhase.Wait;
			mGameState = GameState.WaitForSpinPress;
		}
		else
		{
			EndCascade ();
		}
	}

	/// <summary>
	/// Called as the trail passes each reel during ShowPaylines; the segment index doubles as the
	/// reel index, and that reel's exploding tiles are hidden with a puff.
	/// </summary>
	override public void TrailSegmentLeft (GameObject aGameObject, int aTrailSegmentIndex, int aWinNum, Color aColor)
	{
		// It it base on the trail line!!!!
		if (mCascadeState == CascadeState.ShowPaylines &&
				mCollapseInfo[mCascadeRound].mReels.Count > aTrailSegmentIndex)
		{
			if (mCollapseInfo[mCascadeRound].mReels[aTrailSegmentIndex] != null)
			{
				StartCoroutine (mReels[aTrailSegmentIndex].Hide (0.2f,			// mReels IT IS NOT EMPTY!!!
						mCollapseInfo[mCascadeRound].mReels[aTrailSegmentIndex].mTileExpolode,
						"Prefabs/Spa_PayLineWin", "Puff"));
			}
			
			// On the winning line's last segment (index 4 for a five-reel win), the collapse
			// starts after a 0.75 second pause.
			if (aTrailSegmentIndex == (aWinNum - 1))
			{
				// We arrived to the last segment of the line.
				mCascadeCnt = 0.75f;
				mCascadeState = CascadeState.StartCollapseAnim;
			}
		}
	}
	#endregion

	#region CollapseDone
	public void CollapseDone (int aReelNdx)
	{
		mCollapseReelNdx++;
		// All collapse done is this cascade, when (mCollapseReelNdx == collapse.Count) in DoCascade () function.
	}
	
	/// <summary>
	/// Only reel 1 plays the stop sound, so a collapse plays it once rather than once per reel.
	/// </summary>
	public void CollapseNearToStop (int aReelNdx)
	{
		if (aReelNdx == 1)
		{
			Sfx.PlaySfx ("SpinStop");
		}
	}
	
	public void PlaySfx (string aName)
	{
		Sfx.PlaySfx (aName);
	}

	public void StartBonusMusic()
	{
	}
	
	public void StopBonusMusic()
	{
	}
	#endregion

	#region Animation, Sound
	override public void OnWinEvent ()
	{
		int c = 0;
		for (int a = 0; a < mWinnings.Count; a++)
		{
			if (mWinnings[a].mPayline >= 0)
			{
				c++;
			}
		}
	}

	public void MyEffectDoneCallback (int aSymbol, int aPayLine, int aNdx)
	{
		mPLEffectCnt--;
	}

	/// <summary>
	/// When the id is 77, the jackpot dialog ends and mDialogOn is left untouched; any other id
	/// clears mDialogOn.
	/// </summary>
	public void PopUpEnd (int aId)
	{
		if (aId == 77)
		{
			mJPDialogOn = false;
			mBottomGUI.SetHudState (BottomGui.SpinState.Normal);
			DoneJackpotWinAnim ();
			return;
		}
		
		mDialogOn = false;
	}

	/// <summary>
	/// The smoke goes to the centre of tile row 2 of the reel, shifted 0.4 left and 0.4 up; it is
	/// kept in the list so that StopWildEffect can fade it.
	/// </summary>
	public void StartWildEffect (int aReelNdx)
	{
		Vector3 pos = GetTileCenter (mReels[aReelNdx], 2);
		GameObject effect = MyTools.AddChildPrefab (null, "Prefabs/Wild_SmokePrefab", -1, true);
		mStartWildEffect.Add (effect);
		pos.x -= 0.4f;
		pos.y += 0.4f;
		effect.transform.position = pos;
	}

	/// <summary>
	/// Each effect gets its own fade coroutine holding its own reference, so the list can be
	/// cleared at once.
	/// </summary>
	public void StopWildEffect()
	{
		for (int a = mStartWildEffect.Count - 1; a >= 0; a--)
		{
			StartCoroutine (FadeWildEffect (mStartWildEffect[a]));
		}
		
		mStartWildEffect.Clear ();
	}

	/// <summary>
	/// Alpha drops by 2 per second, so a fade lasts about 0.5 seconds; the root is destroyed on the
	/// frame alpha reaches 0. The root needs a child named "Wild" with a Renderer.
	/// </summary>
	private IEnumerator FadeWildEffect (GameObject aEffectRoot)
	{
		float alpha = 1;
		GameObject head = MyTools.FindObjectReq (aEffectRoot, "Wild");
		Renderer ren = head.GetComponent< Renderer > ();
		Color col = ren.material.color;
		
		while (alpha > 0)
		{
			alpha -= Time.deltaTime * 2;
			if (alpha <= 0)
			{
				Destroy (aEffectRoot);
			}
			else
			{
				col.a = alpha;
				ren.material.color = col;
			}
			
			yield return new WaitForEndOfFrame ();
		}
	}
	
	/// <summary>
	/// Returning true keeps the payline animating. A new payline or count restarts the timer; lines
	/// starting with a butterfly run 3 seconds, others 1.9.
	/// </summary>
	override public bool DoIsAnimatingPayLine (int aPayLine, int aCount)
	{
		// If we stopped on bonus game this is needed pay-line animation after the bonus game popUp!
		if (mState == State.BigWin)
		{
			return true;
		}

		if (aPayLine != mPLAPayLine || aCount != mPLACount)
		{
			mPLAPayLine = aPayLine;
			mPLACount = aCount;
			mPlayAnimTimer = 0;
		}

		int symbolValue = GetWinSymbol (aPayLine, 0);
		if (TF_Blooming_Tile.IsButterfly (symbolValue))
		{
			return mPlayAnimTimer < 3.0f;
		}
		else
		{
			return mPlayAnimTimer < 1.9f;
		}
	}
	
	/// <summary>
	/// Plays the start sound now; Update starts the spin loop 0.5 seconds later.
	/// </summary>
	override public void ReelStartSound ()
	{
		Sfx.PlaySfx ("SpinStart");
		mSpinTime = 0;
		mSpinPhase = 1;
	}
	
	/// <summary>
	/// On every reel: scatter checks for symbols 9 and 11 and a stop sound; the last reel also
	/// stops the loop sound.
	/// </summary>
	override public void ReelStopped (int aReelIndex)
	{
		base.ReelStopped (aReelIndex);
			
		CheckScatterStopped (aReelIndex, 9);
		CheckScatterStopped (aReelIndex, 11);
	
		if (aReelIndex == (mReels.Count - 1))
		{
			Sfx.StopSfx (mSpinHandler);
		}
		
		Sfx.PlaySfx ("SpinStop");
	}
	override public void AnimateScatters ()
	{
		for (int i = 0; i < mWinnings[mScatterNdx].mScatter.Count; i++)
		{
			// Scatter positions run row by row over 5 reels, so 12 gives reel 2 and tile 3; the
			// tile index is one above the row passed to GetTileCenter. Tiles without TF_Spa_Tile
			// are skipped.
			int x = mWinnings[mScatterNdx].mScatter[i] % 5;
			int y = mWinnings[mScatterNdx].mScatter[i] / 5 + 1;
			TF_Spa_Tile bt = mReels[x].mTiles[y].GetComponent< TF_Spa_Tile > ();
			
			if (bt)
			{
				Vector3 cent = GetTileCenter (mReels[x], y - 1);
				cent.z -= 1;
				bt.FreeplayWin (cent);
			}
		}
	}
	#endregion

	#region FreeSpin
	/// <summary>
	/// Sets mUseMod before the base call; phase 1 starts the popup sequence in Update.
	/// </summary>
	override public void PrepareFreeSpin ()
	{
		LocalMachine.mUseMod = true;
		mPrepareFreeSpinPhase = 1;
		base.PrepareFreeSpin ();
	}
	
	/// <summary>
	/// The spin button stays ignored until the end popup has closed.
	/// </summary>
	override public void DoneFreeSpin ()
	{
		LocalMachine.mUseMod = false;
		base.DoneFreeSpin ();
		
		mIgnoreSpinButton = true;
		mEndFreeSpinPhase = 1;
	}

	/// <summary>
	/// Phase 1 resets the timer; phase 2 waits 0.75 seconds, then shows the spins won; phase 3
	/// waits for the close, then frees the spin button, shows the count and starts the button
	/// blink.
	/// </summary>
	private void DoPrepareFreeSpinPhase()
	{
		switch (mPrepareFreeSpinPhase)
		{
		case 1:
			mPrepareFreeSpinPhase++;
			mCnt = 0;
			break;

		case 2:
			mCnt += Time.deltaTime;
			if (mCnt > 0.75f)
			{
				mDialogOn = true;
				InGameGui.PopUpTableActivate (InGameGui.PopUpState.SpaFreeSpinStart, string.Empty + GetFreeSpinWon (), gameObject, 10);
				mPrepareFreeSpinPhase++;
			}
			break;
		
		case 3:
			if (mDialogOn == false)
			{
				mIgnoreSpinButton = false;
				mPrepareFreeSpinPhase = 0;
				
				mBottomGUI.SetFreeSpinCount (mFreeSpinCount);
				// After the PopUp comes the javelotes buttons appers.
				BottomGui.FreeSpinButtonBlinkStart();
			}
			break;
		}
	}
	
	/// <summary>
	/// Phase 1 shows mFreeSpinWon; after the close, phase 2 adds the free-spin win before
	/// EndFreeSpin.
	/// </summary>
	private void DoEndFreeSpinPhase()
	{
		switch (mEndFreeSpinPhase)
		{
		case 1:
			mDialogOn = true;
			InGameGui.PopUpTableActivate (InGameGui.PopUpState.SpaFreeSpinEnd, string.Empty + mFreeSpinWon, gameObject, 1);
			mEndFreeSpinPhase++;
			break;
		
		case 2:
			if (mDialogOn == false)
			{
				mEndFreeSpinPhase = 0;
				mIgnoreSpinButton = false;
				AddFreeSpinWon ();
				EndFreeSpin ();
			}
			break;
		}
	}
	#endregion

	#region Bonus mini game
	/// <summary>
	/// Moves the camera from where it is to the spline end with 0.7 as the move setting, hides the
	/// paylines and the counter, and sets the bonus game up for line index 1.
	/// </summary>
	override public void StartBonus()
	{
		base.StartBonus ();
		mState = State.MiniGameA;
		mCnt = 0;

		SplineMover sm = GetMyMainCamera ().GetComponent<SplineMover> ();
		sm.SetBegining (GetMyMainCamera ().gameObject.transform.position);
		sm.GoEnd (gameObject, 0.7f);

		mBonusGamePhase = 1;
		int lLine = 1;//Bonus on line 2 is starting bonus minigame.
		
		mPayLineMan.Hide ();
		TF_Spa_FsCounterRoot.The.ShowFsCounter (false);

		mBonusGame.Setup (lLine);				
		
	}
	
	/// <summary>
	/// Phase 1 waits for SplineMoverAtEnd; phases 2 and 3 show the intro popup, then call
	/// StartGame; phase 4 waits for OnEndBonusGame; phases 5 and 6 show the result, then send the
	/// camera home.
	/// </summary>
	private void DoMiniGameA()
	{
		switch (mBonusGamePhase)
		{
		case 1:  // Wait for spline mover finish - back to nop state!
			break;
		
		case 2:
			mDialogOn = true;
			InGameGui.PopUpTableActivate (InGameGui.PopUpState.SpaMiniGameStart, string.Empty, gameObject, 1);
			mBonusGamePhase++;
			break;
		
		case 3:
			if (mDialogOn == false)
			{
				mBonusGame.StartGame ();
				mBonusGamePhase++;
			}
			break;
		
		case 4:
			// Wait for bonus game end. OnEndBonusGame ()
			break;
		
		case 5:
			mDialogOn = true;
			int lWin = 0;
			// Awards are summed up to the first value that is not positive, so {50, 20, 0, 30}
			// shows 70.
			for (int i = 0; i < TF_Spa_BonusGame.mAward.Length; i++)
			{
				if (TF_Spa_BonusGame.mAward[i] > 0)
				{
					lWin += TF_Spa_BonusGame.mAward[i];
				}
				else
				{
					break;
				}
			}
			InGameGui.PopUpTableActivate (InGameGui.PopUpState.SpaMiniGameEnd, string.Empty + lWin, gameObject, 1);
			mBonusGamePhase++;
			break;
		
		case 6:
			if (mDialogOn == false)
			{
				SplineMover sm = GetMyMainCamera ().GetComponent<SplineMover> ();
				sm.GoHome (gameObject, 0.7f);
				mBonusGamePhase++;
			}
			break;


		}
	}


	/// <summary>
	/// Moves the mini game out of phase 1 once the camera reaches the spline end.
	/// </summary>
	public void SplineMoverAtEnd()
	{
		mBonusGamePhase++;
	}
	
	/// <summary>
	/// Outside a cascade this ends the bonus; inside one, power-ups resume and the cascade goes on
	/// to the free-spin check.
	/// </summary>
	public void SplineMoverAtHome()
	{
		mState = State.NOP;  
		TF_Spa_FsCounterRoot.The.ShowFsCounter (true);
		TF_Spa_BonusGame.mInstance.Close ();
		
		if (mCascadeState == CascadeState.NOP)
		{
			EndBonus ();
		}
		else
		{
			mServer.ResumePowerUp ();
			
			mCascadeState = CascadeState.CheckFreeSpin;
			mCascadeCnt = 0.01f;
		}
	}
	
	/// <summary>
	/// Jumps the mini game to its result phase.
	/// </summary>
	public void OnEndBonusGame()
	{
		mBonusGamePhase = 5;
	}
	#endregion

} // End.
