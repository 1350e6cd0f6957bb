/*
 * Connects the slot game to the remote slot, bank, level-up, quest, jackpot and powerup services
 * found through ContextResolver, and converts their replies into the matrix-and-winnings form the
 * game expects. Awake subscribes to those services and sends the slot init request, and OnDestroy
 * removes the subscriptions. StartSpin saves its arguments and callback, queues coin, xp, level
 * and quest updates, and can attach a forced reel layout before calling Spin. OnSpinResponse then
 * builds a row-major symbol matrix, a Wining list and SpinInfo, and passes them to the saved
 * callback. Double-or-nothing replies are picked up by polling in Update.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

using Melnomex.API;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Client.Core.RTP.ServiceHandlers;
using Melnomex.Client.Core.GUI;
using Melnomex.Client.Core.Bank;
using Melnomex.Client.Core.Store;
using Melnomex.Server.API.OWSlots;
using Melnomex.RTP;  // JackpotServiceHandler
using Melnomex.Server.API;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Level;
using Melnomex.Client.Core.Quests;
using Melnomex.Server.API.Powerup;
using Melnomex.Client.Core.Events;

// Talking TO Server
// 'Server' is THIS machine and this class, TO (S)erver is represented by what knows how to talk to the Server(load balancer).

public class TFOServer : Server {
	/// <summary>
	/// Holds the LevelUpManager. It supplies the level-up events and the QueueUpdates and
	/// FlushUpdates calls that bracket each spin.
	/// </summary>
	Melnomex.Client.Core.Level.LevelUpManager mLevelUpServiceHandler;


	private SlotServiceHandler mSlotServiceHandler;
	private BankServiceHandler mBankServiceHandler;
	private JackpotServiceHandler mJackpotServiceHandler;
	private BankManager mBankManager;

	private SpinInfo mSpinInfo;
	private SpinHistory mSpinHistory;
	private SpinResponse mSpinResponse;
	/// <summary>
	/// These four restart fields are copies of the last StartSpin arguments. ReStartSpin uses them
	/// to resend the same spin when the server answers OK but without results.
	/// </summary>
	private bool mRestartSpin_aFreeSpin;
	private string mRestartSpin_aGameID;
	private SpinResponse mRestartSpin_aSpinResponse;
	private int mRestartSpin_aBet;
	/// <summary>
	/// Has 40 slots, filled from the winnings keys "bonusGame1" to "bonusGame40" on each spin that
	/// awards a bonus game. The first five slots are also returned by GetMultiplierArray.
	/// </summary>
	private int[] mBonusArray;
	private int mBonusGameId;

	/// <summary>
	/// Set by StartDoubleOrNothing and cleared by Update once the inherited mOuterResponse becomes
	/// non-negative.
	/// </summary>
	private bool mWaitForOuterResponse;

	private DoubleOrNothingResponse mDoubleOrNothingResponse;

	/// <summary>
	/// Sent with every spin and changed through SetPayLineCount. It is also the default payline
	/// count for free spins restored from the init history.
	/// </summary>
	private int mActivePaylineCount = 1;

	/// <summary>
	/// True from StartSpin until the first OnSpinResponse. A response that arrives while this is
	/// false is ignored, so a second reply to one spin is dropped.
	/// </summary>
	private bool mWaitingForSpinResult = false;

	/// <summary>
	/// Incremented on each powerup-paused event and decremented on each resumed event.
	/// </summary>
	private int mPowerUpPaused;

	[HideInInspector]
	public static List<int> mReelStops = null;
	[HideInInspector]
	public static List<int> mReelOffset = null;

	[HideInInspector]
	private static int dummy = 0;

	/// <summary>
	/// Holds groups of 15 values, one per reel and row of a 5x3 grid, read in StartSpin at set*15 +
	/// reel*3 + row. The set index there is capped at 7.
	/// </summary>
	private static int[] mCascadeSets = {
		2,5,3,8,0,1,5,10,0,8,8,8,3,6,2
	 	,2,0,1,8,0,1,2,1,3,0,5,1,2,0,5
	 	,4,10,1,1,4,6,4,2,1,2,1,7,3,6,2
	 	,0,3,2,3,2,3,1,3,2,0,3,1,2,0,7
	 	,2,0,3,0,3,2,1,3,2,6,8,8,2,0,1
// 75 - 89
	 	,5,3,0,1,0,4,5,0,6,7,0,5,1,2,0
	 	,6,2,0,6,4,0,0,6,5,0,1,4,3,7,1
	 	,1,4,10,1,4,6,6,5,4,5,0,1,7,1,3


	};


	/// <summary>
	/// After this call, Awake returns at once, so every subscription after the failing step is
	/// skipped.
	/// </summary>
	private void OnInitError(string aCausedBy) {
		Debug.LogError("Missing wrapper service: "+aCausedBy);
		// If this happens there is nothing we can do but go home
		ContextResolver.Resolve<TransitionManager>().ExitGame();
	}

	/// <summary>
	/// The steps run in a fixed order and stop at the first missing dependency. Each later step
	/// relies on the handlers resolved before it.
	/// </summary>
	private void Awake() {

		mWaitForOuterResponse = false;
		mWaitingForSpinResult = false;
		mSpinInfo = new SpinInfo();
		mSpinInfo.Init();
		mSpinHistory = null;

		if (ContextResolver.Resolve<NetworkService>() != null) {
			mSlotServiceHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<SlotServiceHandler>();
		}
		else {
			OnInitError("NetworkService");
			return;
		}
		// The init reply comes back through OnSlotMachineInit. If it fails, that handler sends
		// SendInit again.
		mSlotServiceHandler.SendInit();
		mSlotServiceHandler.OnSlotInit += OnSlotMachineInit;
		mSlotServiceHandler.OnPowerUpActivated += OnPowerUpActivated;
		mSlotServiceHandler.OnSlotSpin += OnSpinResponse;
		mSlotServiceHandler.OnGetMachineDef += OnGetMachineDefinition;

		if (ContextResolver.Resolve<NetworkService>() != null) {
			mBankServiceHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<BankServiceHandler>();
		}
		else {
			OnInitError("NetworkService");
			return;
		}
		mBankServiceHandler.OnCurrencyUpdated += OnCurrencyUpdated;
		
    if (ContextResolver.Resolve<GUIManager>() != null)
    {
		  ContextResolver.Resolve<GUIManager>().OnScreenTaken += OnScreenTaken;
    }
    else
    {
      OnInitError("GUIManager");
      return;
    }

		ContextResolver.Resolve<GUIManager>().OnScreenFree += OnScreenFree;

		mBankManager = ContextResolver.Resolve<BankManager>();
		if (mBankManager == null)
		{
			OnInitError("BankManager");
			return;
		}

		if (OWEventManager.Instance == null)
		{
			OnInitError("OWEventManager");
			return;
		}
		OWEventManager.Instance.AddListener(OWEvent.SLOT_MAXBET_CHANGED, OnHandleMaxBetChanged);
 		OWEventManager.Instance.AddListener(OWEvent.SLOT_MAXBETUNLOCKED, OnHandleMaxBetUnlocked);

		if (ContextResolver.Resolve<BankManager>() != null)
		{
			// Reads the coin balance under the key CURRENCY.COIN.ToString() and copies it into
			// DoWInit and UserData before any spin.
			DoWInit.mCoins = ContextResolver.Resolve<BankManager>().Balance[CURRENCY.COIN.ToString()];
		}
		else
		{
			OnInitError("BankManager");
			return;
		}
		UserData.SetUserCoins(DoWInit.mCoins);

		if (ContextResolver.Resolve<LevelUpManager>() != null)
		{
			mLevelUpServiceHandler = ContextResolver.Resolve<LevelUpManager>();
		}
		else
		{
			OnInitError("LevelUpManager");
			return;
		}
		mLevelUpServiceHandler.OnLevelUp += this.OnLevelUp;
		mLevelUpServiceHandler.OnSlotsLevelUp += this.OnSlotLevelUp;


		if (ContextResolver.Resolve<NetworkService>() != null)
		{
			mJackpotServiceHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<JackpotServiceHandler>();
		}
		else
		{
			OnInitError("NetworkService");
			return;
		}
		mJackpotServiceHandler.OnGetJackpotStatus += this.OnGetJackpotStatus;
		// The reply arrives in OnGetJackpotStatus, which shows only the jackpot whose Smid matches
		// the current game.
		mJackpotServiceHandler.GetJackpotStatus(); // Calback will set it in

		// To get Notified when we leave
		if (ContextResolver.Resolve<AppManager>() != null)
		{
			// Registered here and removed by ExitGameCallback on its first call, so it flushes
			// events once per game exit.
			ContextResolver.Resolve<AppManager>().TransitionManager.OnGameStateChange += ExitGameCallback;
		}
		else
		{
			OnInitError("AppManager");
			return;
		}

		// power up paused
		this.GetSKUServiceHandler().OnPowerUpPaused += this.HandleOnOnPowerUpPaused;
		this.GetSKUServiceHandler().OnPowerUpResumed += this.HandleOnOnPowerUpResumed;
		mPowerUpPaused = 0;

		// One slot for each "bonusGameN" key read in OnSpinResponse, N = 1..40.
		mBonusArray = new int[40];
		for (int i = 0; i < 40; ++i)
			mBonusArray[i] = 0;

		mBonusGameId = 0;

	}

	/// <summary>
	/// Polls once per frame after StartDoubleOrNothing has reset mOuterResponse to -1. The first
	/// non-negative value is passed to the saved callback, and clearing the wait flag keeps that
	/// callback from being called twice.
	/// </summary>
	private void Update() {
		if (mWaitForOuterResponse) {
			if (mOuterResponse >= 0) {
				mWaitForOuterResponse = false;
				if (mDoubleOrNothingResponse != null) {
					mDoubleOrNothingResponse(mOuterResponse);
				}
			}
		}
	}

	void ExitGameCallback(bool state) {
		// Removes itself so later game state changes do not flush again.
		ContextResolver.Resolve<AppManager>().TransitionManager.OnGameStateChange -= ExitGameCallback;
		FlushEvents();
	}

	/// <summary>
	/// All removals sit inside the slot handler check, so if Awake stopped before that handler was
	/// found, nothing is unsubscribed here.
	/// </summary>
	void OnDestroy() {
		if (mSlotServiceHandler != null){
			mSlotServiceHandler.OnSlotInit -= OnSlotMachineInit;
			mSlotServiceHandler.OnPowerUpActivated -= OnPowerUpActivated;
			mSlotServiceHandler.OnSlotSpin -= OnSpinResponse;
			mSlotServiceHandler.OnGetMachineDef -= OnGetMachineDefinition;

	    if (mLevelUpServiceHandler != null)
        {
		      mLevelUpServiceHandler.OnLevelUp -= this.OnLevelUp;
		      mLevelUpServiceHandler.OnSlotsLevelUp -= this.OnSlotLevelUp;
        }

			mBankServiceHandler.OnCurrencyUpdated -= OnCurrencyUpdated;

			// power up paused
			this.GetSKUServiceHandler().OnPowerUpPaused -= this.HandleOnOnPowerUpPaused;
			this.GetSKUServiceHandler().OnPowerUpResumed -= this.HandleOnOnPowerUpResumed;
  
      if (ContextResolver.Resolve<GUIManager>() != null)
      {
			  ContextResolver.Resolve<GUIManager>().OnScreenTaken -= OnScreenTaken;
			  ContextResolver.Resolve<GUIManager>().OnScreenFree -= OnScreenFree;
      }

		  if (OWEventManager.Instance != null)
		  {
			  OWEventManager.Instance.RemoveListener(OWEvent.SLOT_MAXBET_CHANGED, OnHandleMaxBetChanged);
			  OWEventManager.Instance.RemoveListener(OWEvent.SLOT_MAXBETUNLOCKED, OnHandleMaxBetUnlocked);
		  }

		}
	}
	
    /// <summary>
    /// While another screen is shown, DGame is told to hold back spins; OnScreenFree lifts the
    /// hold.
    /// </summary>
    void OnScreenTaken()
    {
      DGame.mInstance.mNeedToDelaySpin = true;
    }
    void OnScreenFree()
    {
      DGame.mInstance.mNeedToDelaySpin = false;
    }

	/// <summary>
	/// The event data must be a KeyValuePair&lt;int, int?&gt; whose Key is the bet and whose Value
	/// is an optional payline count. Any other type makes the cast throw. With no payline count,
	/// the bet changes only when mFreeSpinCount is below 0, the same test StartSpin uses for the
	/// free-spin flag. With a count, lines and bet are both set unconditionally.
	/// </summary>
	void OnHandleMaxBetChanged(OWEvent ev, object data)
	{
		KeyValuePair<int, int?> kv = (KeyValuePair<int, int?>)data;
		if (!kv.Value.HasValue)
		{
			if (DGame.mInstance.mFreeSpinCount < 0)
			{
				BottomGui.mInstance.SetBet(kv.Key);
			}
		}
		else
		{
				BottomGui.SetPayLineAndBet((int)kv.Value, kv.Key);	
		}
	}

	void OnHandleMaxBetUnlocked(OWEvent ev, object data)
	{

	}

	// init callback
	void OnSlotMachineInit(Dictionary<int, string> aBets, bool aOK,
	                       Melnomex.Server.API.Error aError, OW_InitRes aInitRes) {
		// A failed or empty init is retried by sending SendInit again straight away, with no retry
		// limit.
		if (!aOK || (aInitRes == null)) {
			mSlotServiceHandler.SendInit();
			return;
		}

		// Copies the server's max-bet and max-line tables into DoWInit lists, then hands them to
		// UserData.
		DoWInit.mMaxBets = new List<SKY_MaxBet>();
		for (int i = 0; i < aInitRes.MaxBets.Count; ++i) {
			SKY_MaxBet lSKY_MaxBet = new SKY_MaxBet();
			lSKY_MaxBet.Bet = aInitRes.MaxBets[i].Bet;
			lSKY_MaxBet.Level = aInitRes.MaxBets[i].Level;
			DoWInit.mMaxBets.Add(lSKY_MaxBet);
		}
		
		DoWInit.mMaxLines = new List<SKY_MaxLine>();
		for (int i = 0; i < aInitRes.MaxLines.Count; ++i) {
			SKY_MaxLine lSKY_MaxLine = new SKY_MaxLine();
			lSKY_MaxLine.Line = aInitRes.MaxLines[i].Line;
			lSKY_MaxLine.Level = aInitRes.MaxLines[i].Level;
			DoWInit.mMaxLines.Add(lSKY_MaxLine);
		}
		
		UserData.SetLines(DoWInit.mMaxLines);
		UserData.SetBets(DoWInit.mMaxBets);

    // The user level is taken from the "sky" entry of the AppManager level table. If that entry is
    // missing, the error is only logged.
    if (ContextResolver.Resolve<AppManager>().Level.ContainsKey("sky"))
    {
    	UserData.SetUserLevel(ContextResolver.Resolve<AppManager>().Level["sky"]);
    }
    else
    {
      Debug.LogError(" + + + NO USERLEVEL SET+ + + ");
    }


		// Restores the state left from earlier sessions: active powerups with their expiry times,
		// then any remaining free spins for the current game.
		mSpinHistory = new SpinHistory();

		// apparently - the following two steps are where we get where we were on power ups and free spins.
		mSpinHistory.Init();

		for (int i = 0; i < aInitRes.Pups.Count; i++) {
			mSpinHistory.mPuList.Add(
				new PuHistory(aInitRes.Pups[i].PID, aInitRes.Pups[i].Expires));
		}

		BottomGui.mInstance.SetLinesBetInit();



		OW_SpinHistory lOW_SpinHistory = aInitRes.Spinhistory;

		if ((lOW_SpinHistory != null) && (lOW_SpinHistory.Fs.ContainsKey(DGame.mGameID))) {
			OW_FreeSpins lOW_FreeSpins = lOW_SpinHistory.Fs[DGame.mGameID];
			
			mSpinHistory.mRemainingFsNum = lOW_FreeSpins.Count;
			mSpinHistory.mRemainingFsBet = lOW_FreeSpins.BetPer;
			// Starts from the current payline count, then takes the "lines" extra of the first
			// batch that has one. For batches [{}, {lines:20}, {lines:10}], the result is 20.
			mSpinHistory.mRemainingFsPaylines = mActivePaylineCount;

			for (int i = 0; i < lOW_FreeSpins.FreespinBatches.Count; i++) {
				OW_FreespinBatch lOW_FreespinBatch = lOW_FreeSpins.FreespinBatches[i];
				if (lOW_FreespinBatch.Extra.ContainsKey("lines")) {
					mSpinHistory.mRemainingFsPaylines =
						int.Parse(lOW_FreespinBatch.Extra["lines"].ToString());
					break;
				}
			}
		}
	}

	// powerup callback
	void OnPowerUpActivated(Powerup_ActivePowerup aPowerup, int aInt) {
	}

	// get definition callback
	void OnGetMachineDefinition(bool aOK,
	                            Melnomex.Server.API.Error aError,
	                            OW_SlotMachineResponse aResponse) {
		if (!aOK) {
			Debug.Log("error in get machine ! " + aError);
		}

		OW_SlotMachine lOW_SlotMachine = aResponse.Machine ;

		if (lOW_SlotMachine != null) {
			foreach (OW_Outcome outcome in lOW_SlotMachine.Outcomes) {
			}
		}
	}

	//fr SERVER CALLBACKS


	void OnCoinsUpdated(long aBalance, long aDiff)
	{
	}


	// currencu update callback
	void OnCurrencyUpdated(long aBalance, long aDiff, string aCurrency) {
		// Coin balances are matched exactly on "coin". Any currency whose name contains "sky:pup"
		// is stored as a powerup count under its full name.
		if (aCurrency == "coin") {
			UserData.SetUserCoins(aBalance);
		}

		if (aCurrency.Contains("sky:pup")) // Keep track of power-ups
		{
			UserData.SetPowerupCount(aCurrency, aBalance);
		}
	}


	/// <summary>
	/// Resends the last spin with the arguments that StartSpin saved.
	/// </summary>
	private void ReStartSpin() {
		StartSpin(mRestartSpin_aFreeSpin, mRestartSpin_aGameID, mRestartSpin_aSpinResponse, mRestartSpin_aBet);
	}

	public override void StartSpin(bool aFreeSpin, string aGameID, SpinResponse aSpinResponse, int aBet) {
		// Set before the request goes out so that OnSpinResponse accepts the reply.
		mWaitingForSpinResult = true;
		// Paired with FlushBankUpdates and ClearBankupdates, which act on these same coin and xp
		// currencies.
		mBankManager.QueueSpecificCurrencyUpdates("coin");
		mBankManager.QueueSpecificCurrencyUpdates("sky:xp");

		mRestartSpin_aFreeSpin = aFreeSpin;
		mRestartSpin_aGameID = aGameID;
		mRestartSpin_aSpinResponse = aSpinResponse;
		mRestartSpin_aBet = aBet;

		mSpinResponse = aSpinResponse;

		// A mega symbol value of 0 or more forces the next layout. Setting mSpinNumNext to
		// mSpinNum + 1 makes the check below true once. The mega symbol is 3 + value/8, except
		// that 3 becomes 7. For example, 17 gives 5 and 5 gives 7. Columns 1 to 4 of the 4x6 grid
		// get the mega symbol, and columns 0 and 5 get random values from the truncated
		// Random.value * 7.
		if (PayTableNew.mInstance.mMegaSymbolOutValue >= 0) {
			LocalServer.mSpinNumNext = LocalServer.mSpinNum + 1;

			int lMega = 3 + (PayTableNew.mInstance.mMegaSymbolOutValue / 8);
			if (lMega == 3) {
				lMega = 7;
			}

			for (int r = 0; r < 4; ++r) {
				for (int c = 0; c < 6; ++c) {
					if (((c > 0) && (c < 5))) {
						LocalServer.mtxNext[r * 6 + c] = lMega;
					} else {
						LocalServer.mtxNext[r * 6 + c] = (int)(UnityEngine.Random.value * 7.0f);
					}
				}
			}
		}


		// A layout prepared in mtxNext is sent only when mSpinNumNext is exactly one ahead.
		// Incrementing mSpinNum uses it up, so only one spin carries it.
		if (LocalServer.mSpinNum + 1 == LocalServer.mSpinNumNext) {
			LocalServer.mSpinNum++;

			List<List<int>> temp = new List<List<int>>();

			// For "dragon", the row-major 6-wide mtxNext is converted into 6 reel columns of 4
			// using index c + r*6. When a mega value is set, two extra columns of 3 + value/8 are
			// added; both entries refer to the same list.
			if (DGame.mGameID == "dragon") {
				for (int c = 0; c < 6; ++c) {
					List<int> colReel = new List<int>();
					for (int r = 0; r < 4; ++r) {
						colReel.Add(LocalServer.mtxNext[c+r*6]);
					}
					temp.Add(colReel);
				}
				if (PayTableNew.mInstance != null)
				{
					if (PayTableNew.mInstance.mMegaSymbolOutValue >= 0) {
						List<int> colReel = new List<int>();
						for (int r = 0; r < 4; ++r) {
							colReel.Add(3 + (PayTableNew.mInstance.mMegaSymbolOutValue / 8));
						}
						temp.Add(colReel);
						temp.Add(colReel);
					}
				}
				PayTableNew.mInstance.mMegaSymbolOutValue = -1;
			}
			else if ((DGame.mGameID == "spa") && (PayTableNew.mInstance.mMegaSymbolOutValue > 1)) {
				int lGameSet = PayTableNew.mInstance.mMegaSymbolOutValue - 2;
				if (lGameSet > 7) {
					lGameSet = 7;
				}
				for (int c = 0; c < 5; ++c) {
					List<int> colReel = new List<int>();
					for (int r = 0; r < 3; ++r) {
						colReel.Add(mCascadeSets[lGameSet * 15 + c*3 + r]);
					}
					temp.Add(colReel);
				}
				PayTableNew.mInstance.mMegaSymbolOutValue = -1;

			}
			else {
				// Any other game reads a row-major 5-wide, 3-row mtxNext as 5 columns using index
				// c + r*5.
				for (int c = 0; c < 5; ++c) {
					List<int> colReel = new List<int>();
					for (int r = 0; r < 3; ++r) {
						colReel.Add(LocalServer.mtxNext[c+r*5]);
					}
					temp.Add(colReel);
				}
			}
			// The free-spin flag comes from DGame's count, not from aFreeSpin. The column list
			// built above goes in the last argument.
			mSlotServiceHandler.Spin(
				DGame.mInstance.mFreeSpinCount >= 0, 
				aGameID,
			    mActivePaylineCount,
			    aBet,
			    null,
			    false,
			    temp);
		}
		else {
			mSlotServiceHandler.Spin(
				DGame.mInstance.mFreeSpinCount >= 0,
				aGameID,
			    mActivePaylineCount,
			    aBet,
			    null,
			    false,
			    null);
		}

		// Level and quest updates queued here are released by FlushEvents after the spin animation
		// or on game exit.
		if (mLevelUpServiceHandler != null)
		{
			mLevelUpServiceHandler.QueueUpdates();
		}
		ContextResolver.Resolve<MasterQuestManager>().QueueUpdates();
	}

	public override void SetPayLineCount(int aCount) {
		mActivePaylineCount = aCount;
	}

	// received after a spin
	/*
	 * 
	 * {"balanceUpdates":[{"currency":"sky:xp","amt":20,
 	 * "newBalance":4058,"smid":"dragon"},{"currency":"coin",
 	 * "amt":-10,"newBalance":9943,"smid":"dragon"},{"smid":"core",
 	 * "currency":"sky:spin","amt":1,"newBalance":1077}],
 	 * "stops":[5,14,25,6,18],
 	 * "status":{"busy":false,"activepups":[]},
 	 * "results":{"stake":4.0,"powerup_winnings":[],
 	 * "reels":[[5,12,4,2,4,6,3,8],[0,9,3,3,4,3,6,3],[9,0,7,7,7,7,7,7],
  	 * [7,7,7,7,2,9,3,7],[9,1,2,4,0,7,2,7]],"paylines":[],"winnings":{
 	 * "multiplier":1},"multiplier":1,"freespins":{"count":0,"betper":0,"freespinBatches":[]},
 	 * "easterEgg":{"pid":0,"isactive":false,"isfirst":false,"symleft":[],"symright":[]}}}
	 */
	void OnSpinResponse(bool aOK,
	                    Melnomex.Server.API.Error aError,
	                    OW_SpinResponse aResponse) {
		// Drops replies that arrive when no spin is waiting.
		if (!mWaitingForSpinResult) { 
			return;
		}
		mWaitingForSpinResult = false;
		// For an OK reply with no results, the current stake is deducted from the displayed
		// credits and the same spin is resent. Because mWaitingForSpinResult is set again, that
		// resend is accepted.
		if (aOK && (aResponse == null || aResponse.Results == null)) {
			Debug.Log("NULL Results!!! " + aResponse + " < Retry.... " +
			                                     BottomGui.mInstance.GetStakeValue() + " , "+BottomGui.mInstance.mCreditValue);
			BottomGui.mInstance.AddCreditsValue(-BottomGui.mInstance.GetStakeValue());
			ReStartSpin();
			return;
		}
		
		// Only the first coin update with a positive amount is applied as the after-spin balance.
		// A losing entry such as amt -10 is skipped.
		if (aResponse != null && aResponse.BalanceUpdates != null) {
			for (int i = 0; i < aResponse.BalanceUpdates.Count; ++i) {
				if ((aResponse.BalanceUpdates[i].Currency ==
				                    "coin") && (aResponse.BalanceUpdates[i].Amt > 0)) {
					DGame.SetAfterSpinBalance(
						aResponse.BalanceUpdates[i].NewBalance,
						aResponse.BalanceUpdates[i].Amt);
					break;
				}
			}
		}

		// Reset before the error check, so a failed spin leaves SpinInfo empty and mSpinResponse
		// is not invoked.
		mSpinInfo.Reset();
		
		string aErrorMsg;
		
		if (!aOK) {
			aErrorMsg = "Spin Error! ";
			if (aError != null) {
				aErrorMsg += "<Error Code: " + aError.Code + "> ";
				aErrorMsg += aError;
			}
			OnSpinError(aErrorMsg);
			return;
		}
		
		OW_SpinResults lOW_Results = aResponse.Results;
		
		// Five reels mean 3 rows; any other reel count means 4 rows. The matrix is row-major:
		// index = row * iReels + reel.
		int iReels = DGame.mInstance.mReels.Count;
		int rows = 3;
		if (iReels == 5) {
			rows = 3;
		}
		else {
			rows = 4;
		}
		int[] lMtx = new int[iReels * rows];
		
		int lMtxIndex = 0;

		// For "spa", symbols come from the local reel strips at the server's stop positions, and
		// each strip wraps at 40. A stop of 39 on row 2 reads position 41 - 40 = 1. Scatters are
		// not counted on this path.
		if (DGame.mGameID == "spa") {
			mReelStops = new List<int>();
			mReelOffset = new List<int>();
			DGame.mInstance.mCollapseInfo.Clear();

			for (int i = 0; i < aResponse.Results.Stops.Count; ++i) {
				int lStopPos = int.Parse(aResponse.Results.Stops[i].ToString());
				mReelStops.Add(lStopPos);
				mReelOffset.Add(lStopPos);
			}

			for (int j=0; j<rows; j++) {
				for (int i=0; i<iReels; i++) {
					int lSymPos = mReelStops[i]+j;
					if (lSymPos >= 40) {
						lSymPos -= 40;
					}
					int lSym = LocalMachine.GetSymbol(i, lSymPos);

					lMtx[lMtxIndex++] = lSym;
				}
			}
		}
		else {
			// Other games use the server reels directly, reading only the first rows of each reel,
			// and count scatter symbols into SpinInfo.
			for (int j=0; j<rows; j++) {
				for (int i=0; i<iReels; i++) {
					lMtx[lMtxIndex] = lOW_Results.Reels[i][j];

					if (LocalServer.mSymbols[lMtx[lMtxIndex]].IsScatter()) {
						mSpinInfo.mScatterSymbolNum++;
					}

					lMtxIndex++;
				}
			}
		}

	// Six-reel games take an overlay column from reel index 7 on free spins and index 6 otherwise.
	// If the server sent too few reels, every row is filled with BLANK_six.
	if (iReels == 6) {
		int lSeventhSpot;
		if (aResponse.Results.Config.IsFree == true) {
			lSeventhSpot = 7;
		} else {
			lSeventhSpot = 6;
		}

		Server.mOverlayReel = new int[rows];
		if (lOW_Results.Reels.Count > lSeventhSpot) {
			for (int j=0; j<rows; j++) {
				Server.mOverlayReel[j] = lOW_Results.Reels[lSeventhSpot][j];
			}
		} else {
			for (int j=0; j<rows; j++) {
				Server.mOverlayReel[j] = PhysicalReelModel.BLANK_six;
			}
		}
	}

		List<Wining> lWinings = new List<Wining>();

		if (DGame.mGameID == "spa") {
			// go find the number of rounds, if any.
			if (lOW_Results.Paylines.Count > 0) {
				float lAllTotalWin = 0;
					List<int> lRoundStore = new List<int>();

				for (int i = 0; i < lOW_Results.Paylines.Count; ++i) {
					OW_Outcome lOW_Outcome = lOW_Results.Paylines[i];
					int lRoundEvIndex = -1;
					if(lOW_Outcome.Payout.ContainsKey ("evi")) {
						lRoundEvIndex = lOW_Outcome.Payout ["evi"];
					}
					if (lRoundEvIndex >= 0) {
						bool lGotItAlready = false;
						for (int h = 0; h < lRoundStore.Count; ++h) {
							if (lRoundStore[h] == lRoundEvIndex) {
								lGotItAlready = true;
								break;
							}
						}
						if (!lGotItAlready) {
							lRoundStore.Add (lRoundEvIndex);
						}
					} 
					if(lOW_Outcome.Payout.ContainsKey ("coin")) {
							lAllTotalWin += lOW_Outcome.Payout ["coin"];
					}
				}
Debug.Log("Rounds; " + lRoundStore.Count);
				// The first CollapseInfo holds the starting matrix and shares the lWinings list,
				// so round one's paylines also become lWinings. Each round adds its paylines to
				// the current info, collapses that matrix and appends a new info with an empty
				// list. If all collapses succeed, there are rounds + 1 entries.
				if (lRoundStore.Count > 0) {
					CollapseInfo lCollapseInfo = new CollapseInfo();
					lCollapseInfo.mMtx = lMtx;
					lCollapseInfo.mWining = lWinings;
dumpMtx( lCollapseInfo.mMtx );
					DGame.mInstance.mCollapseInfo.Add(lCollapseInfo);	

					for (int h = 0; h < lRoundStore.Count; ++h) {
						for (int i = 0; i < lOW_Results.Paylines.Count; ++i) {
							OW_Outcome lOW_Outcome = lOW_Results.Paylines[i];
							int lRoundEvIndex = -1;
							if(lOW_Outcome.Payout.ContainsKey ("evi")) {
								lRoundEvIndex = lOW_Outcome.Payout ["evi"];
							}
							if (lRoundEvIndex == lRoundStore[h]) {
								AddToWining(lCollapseInfo.mWining, lOW_Results, i);
							}
						}
						int[] lNewMtx = LocalMachine.Collapse(lCollapseInfo.mMtx, lCollapseInfo.mWining, lCollapseInfo, null);
						if (lNewMtx != null) { // edge case where the scatter wins
							lCollapseInfo = new CollapseInfo();
							lCollapseInfo.mMtx = lNewMtx;
							lCollapseInfo.mWining = new List<Wining>();
							DGame.mInstance.mCollapseInfo.Add(lCollapseInfo);	

							dumpMtx( lCollapseInfo.mMtx );
						} else {
							// When Collapse returns null, the next round adds its paylines to the
							// same info again.
							Debug.LogError("Fatal Cascade Error!!!");
						}
					}
				}
				// The total across all rounds is stored only on the first cascade step.
				if (DGame.mInstance.mCollapseInfo.Count > 0) {
					DGame.mInstance.mCollapseInfo[0].mAllwining = lAllTotalWin;
				}
			}
		} else {
			// Non-spa games add every payline as a separate Wining.
			for (int i = 0; i < lOW_Results.Paylines.Count; ++i) {
				AddToWining(lWinings, lOW_Results, i);
			}
		}


		// A non-zero "spins" win adds a Wining at every scatter position of the matrix, built with
		// the position-list constructor.
		if (DGame.mGameID != "spa") {
			if (lOW_Results.Winnings != null) {
				if (lOW_Results.Winnings.ContainsKey("spins")) {
					if (lOW_Results.Winnings["spins"] > 0) {
						List<int> lPostions = new List<int>();
						for (int pos = 0; pos < lMtx.Length; pos++) {
							if (LocalServer.mSymbols[lMtx[pos]].IsScatter()) {
								lPostions.Add(pos);
							}
						}
						
						lWinings.Add(new Wining(0, lPostions, 1, 0));
					}
				}
			}
		}


		if (lOW_Results.Winnings != null) {
			if (lOW_Results.Winnings.ContainsKey("bonusGame")) {
				// A bonusGame value of 9 records the multi symbol positions as type 3. Any other
				// positive value records the bonus symbol positions as type 1, carrying that
				// value.
				if (int.Parse(lOW_Results.Winnings["bonusGame"].ToString()) > 0) {
					List<int> lPostions = new List<int>();
					for (int i = 0; i < lMtx.Length; i++) {
						if (LocalServer.mSymbols[lMtx[i]].IsBonus()) {
							lPostions.Add(i);
						}
					}
					if (int.Parse(lOW_Results.Winnings["bonusGame"].ToString()) == 9) {
						List<int> lMultiPostions = new List<int>();
						for (int i = 0; i < lMtx.Length; i++) {
							if (LocalServer.mSymbols[lMtx[i]].IsMulti()) {
								lMultiPostions.Add(i);
							}
						}
						lWinings.Add(new Wining(3, lMultiPostions, 0, 0));
					}
					else {
						lWinings.Add(new Wining(1, lPostions, 0, int.Parse(lOW_Results.Winnings["bonusGame"].ToString())));
					}
					
					// For bonus types 6 and 7, the type is stored on lWinings[0], the first entry
					// in the list, which is not necessarily the bonus entry.
					if (int.Parse(lOW_Results.Winnings["bonusGame"].ToString()) == 6 || int.Parse(lOW_Results.Winnings["bonusGame"].ToString()) == 7) {
						lWinings[0].mBonusType = int.Parse(lOW_Results.Winnings["bonusGame"].ToString());
						Debug.Log("BonusType: " + lWinings[0].mBonusType);
					}
					
					// Missing keys reset their slots to 0, so no values carry over from an earlier
					// bonus.
					for (int i = 0; i < mBonusArray.Length; ++i) {
						string lBonusName = "bonusGame" + (i + 1);
						if (lOW_Results.Winnings.ContainsKey (lBonusName)) {
							mBonusArray [i] = lOW_Results.Winnings [lBonusName];
							Debug.Log ("BonusArray(" + i + ") = " + lOW_Results.Winnings [lBonusName]);
						} else {
							mBonusArray [i] = 0;
						}
					}

					if (lOW_Results.Winnings.ContainsKey("bonusGameId")) {
						mBonusGameId = lOW_Results.Winnings["bonusGameId"];
					} else {
						mBonusGameId = 0;
					}

					// For bonus games 3 and 6, slot 1 is replaced by the bonus game id. With
					// bonusGame2 = 5 and bonusGameId = 12, mBonusArray[1] becomes 12.
					if ((lOW_Results.Winnings["bonusGame"] == 3) || (lOW_Results.Winnings["bonusGame"] == 6)) {
						mBonusArray[1] = mBonusGameId;
					}
				}
			}
		}

		OW_FreeSpins lOW_FreeSpins = lOW_Results.FreeSpins;
		
		if (lOW_FreeSpins != null) {
			mSpinInfo.mFsNum = lOW_FreeSpins.Count;
			mSpinInfo.mFsBet = lOW_FreeSpins.BetPer;
			// mFsWon is set only when the winnings include "spins"; otherwise it keeps the value
			// set by Reset.
			if(lOW_Results.Winnings != null && lOW_Results.Winnings.ContainsKey("spins")) {
				mSpinInfo.mFsWon = lOW_Results.Winnings["spins"];
			}
		}

		if (lOW_Results.Winnings != null) {
			if (lOW_Results.Winnings.ContainsKey("jackpotWon") && lOW_Results.Winnings["jackpotWon"] > 0) {
				List<int> lPostions = new List<int>();
				for (int i = 0; i < lMtx.Length; i++) {
					if (LocalServer.mSymbols[lMtx[i]].IsJackpot()) {
						lPostions.Add(i);
					}
				}
				// Type 2 marks the jackpot symbol positions. mWin stays 777 unless the jackpot
				// data has a "jackpotGameWin".
				Wining lWining = new Wining(2, lPostions, 0, 0);
				lWining.mWin = 777;

				if (aResponse.Results.Jackpot != null) {
					if (aResponse.Results.Jackpot.ContainsKey("jackpotGameWin")) {
						object lJackpotGameWin = aResponse.Results.Jackpot["jackpotGameWin"];
						lWining.mWin = float.Parse(lJackpotGameWin.ToString());
					}
				}
				
				lWinings.Add(lWining);
			}
		}

		// Shows the updated jackpot amount whether or not it was won on this spin.
		if (aResponse.Results.Jackpot != null) {
			if (aResponse.Results.Jackpot.ContainsKey("currentJackpot")) {
				object lCurrentJackpot = aResponse.Results.Jackpot["currentJackpot"];
				float amount = float.Parse(lCurrentJackpot.ToString());
				DGame.mInstance.ShowJackpot(amount);
			}
		}
		
		if (aResponse.Results.PowerupWinnings != null) {
			int lAllPowerupWin = 0;
			for (int i = 0; i < aResponse.Results.PowerupWinnings.Count; ++i) {
				Powerup_Payout powerup_Payout = aResponse.Results.PowerupWinnings[i];
				if (powerup_Payout.Payout.ContainsKey("coin")) {
					lAllPowerupWin += powerup_Payout.Payout["coin"];
				}
			}
			// The powerup total and the boost multiplier of the first powerup's PID are attached
			// to the first Wining only, and only when at least one Wining exists.
			if (lAllPowerupWin > 0 && lWinings.Count > 0) {
				lWinings[0].mAllPowerupWon = lAllPowerupWin;
				BoostInfo lBoostInfo = DGame.GetBoost(aResponse.Results.PowerupWinnings[0].PID);
				if (lBoostInfo != null) {
					lWinings[0].mPowerupMultiplier = lBoostInfo.mMultiplier;
				}
			}
		}
		// Adding winclass variable to win structure instead of monkeying around with each game.
		if (lWinings.Count > 0) {
			// Any positive bonusGame skips this step, so the win class stays off the bonus Wining.
			if (lOW_Results.Winnings == null || !(lOW_Results.Winnings.ContainsKey("bonusGame") && (lOW_Results.Winnings["bonusGame"] > 0))) { // remove bonus winclasses from the bonus symbol. 
				lWinings[0].mWinClass = lOW_Results.WinClass;
			}
		}


		if (DGame.mGameID == "spa") {
			if (DGame.mInstance.mCollapseInfo.Count > 0) {
				// When cascade steps exist, the first round's paylines are already in lWinings, so
				// lWinings[0] is present.
				DGame.mInstance.mCollapseInfo[0].mAllPowerupWining = lWinings[0].mAllPowerupWon;
				DGame.mInstance.mCollapseInfo[0].mBigWin = lWinings[0].mWinClass;
				DGame.mInstance.mCollapseInfo[0].mFreeSpinsWon = mSpinInfo.mFsWon;
			}
		}

		// Hands the matrix, winnings and spin info to the callback saved by the latest StartSpin.
		mSpinResponse.Invoke(lMtx, lWinings, mSpinInfo);
	}


	private void dumpMtx(int[] aMtx)
	{
	}

	/// <summary>
	/// Moves a reel's offset back one position, wrapping from 0 to 39, and returns the symbol
	/// there. It depends on a "spa" spin response having built mReelOffset.
	/// </summary>
	public static int GetNextSymbol(int aReelNdx) {
		mReelOffset[aReelNdx]--;
		if (mReelOffset[aReelNdx] < 0) {
			mReelOffset[aReelNdx] = 39;
		}

		int lSym = LocalMachine.GetSymbol(aReelNdx, mReelOffset[aReelNdx]);

 		Debug.Log("NextSym: " + lSym + "Reel: " + aReelNdx + "        Pos: " + mReelOffset[aReelNdx]);
		return lSym;
	}

	/// <summary>
	/// Missing coin payouts count as 0, and missing line, times, tile and reverse fields become 0
	/// or false. mDirection is the opposite of IsReverse. Powerup coin payouts are summed, and
	/// mPowerupId keeps the last PID that paid coin.
	/// </summary>
	private void AddToWining(List<Wining> aWinnings, OW_SpinResults aResult, int aPaylineNdx)
	{
		OW_Outcome lOW_Outcome = aResult.Paylines[aPaylineNdx];
		
		float lWin = 0;

		if(lOW_Outcome.Payout.ContainsKey ("coin")) {
			lWin = lOW_Outcome.Payout ["coin"];
		}
		
		int lLine = lOW_Outcome.Line.GetValueOrDefault();
		int lTimes = lOW_Outcome.Times.GetValueOrDefault();
		int lTile = lOW_Outcome.Tile.GetValueOrDefault();
		bool lDirection = lOW_Outcome.IsReverse.GetValueOrDefault();
		
		Wining lWining = new Wining(lLine, lTimes, lTile, lWin);
		lWining.mDirection = !lDirection;

		if (aResult.Paylines[aPaylineNdx].PowerupPayout != null) {
			for (int p = 0; p < aResult.Paylines[aPaylineNdx].PowerupPayout.Count; ++p) {
				if(aResult.Paylines[aPaylineNdx].PowerupPayout[p].Payout.ContainsKey ("coin")) {
					lWining.mPowerupId = aResult.Paylines[aPaylineNdx].PowerupPayout[p].PID;
					lWining.mPowerupWin += aResult.Paylines[aPaylineNdx].PowerupPayout[p].Payout["coin"];
				}
			}
		}

		aWinnings.Add(lWining);
	}

	void OnGetJackpotStatus(List<Jackpot_JackpotDef> aJackpots)
	{
		if (aJackpots != null) {
			for (int i = 0; i < aJackpots.Count; ++i) {
				if (aJackpots[i].Smid == DGame.mGameID) {
					// The amount string is parsed with float.Parse.
					DGame.mInstance.ShowJackpot(float.Parse(aJackpots[i].Amount));
				}
			}
		}
	}
	void OnSlotLevelUp(User_LevelUp u) {
	}
	void OnLevelUp(int xpLevel, int? coins, bool isOverallLevel) {
		// Sets the user level whatever the value of isOverallLevel.
		UserData.SetUserLevel(xpLevel);
	}

	/// <summary>
	/// Returns a fixed starting layout: 15 tiles for five reels and 24 for any other count.
	/// </summary>
	public override int[] GetInitialTiles() {
		int[] t;
		int iReels = DGame.mInstance.mReels.Count;
		if (iReels == 5) {
			t = new int[15];
			t[0]=0;
			t[1]=5;
			t[2]=2;
			t[3]=6;
			t[4]=6;
			t[5]=1;
			t[6]=10;
			t[7]=3;
			t[8]=4;
			t[9]=3;
			t[10]=1;
			t[11]=3;
			t[12]=3;
			t[13]=0;
			t[14]=7;
		} else {
			t = new int[24];
			t[0]=0;
			t[1]=5;
			t[2]=2;
			t[3]=6;
			t[4]=6;
			t[5]=1;
			t[6]=2;
			t[7]=3;
			t[8]=4;
			t[9]=3;
			t[10]=1;
			t[11]=3;
			t[12]=3;
			t[13]=0;
			t[14]=7;
			t[15]=4;
			t[16]=1;
			t[17]=6;
			t[18]=6;
			t[19]=7;
			t[20]=5;
			t[21]=0;
			t[22]=2;
			t[23]=3;
		}
		return t;
	}

	public override int[] GetBonusArray() {
		// Returns a copy, so callers cannot change mBonusArray.
		int[] lBonusArray = new int[mBonusArray.Length];
		for (int i = 0; i < mBonusArray.Length; ++i) {
			lBonusArray[i] = mBonusArray[i];
		}
		return lBonusArray;
	}

	public override int[] GetMultiplierArray() {
		// Returns the first five bonus slots.
		int[] lMultiplierArray = new int[5];
		for (int i = 0; i < 5; ++i) {
			lMultiplierArray[i] = mBonusArray[i];
		}
		return lMultiplierArray;
	}

	public override void OnPowerupStart(string aPowerup) {
		mSlotServiceHandler.ActivatePowerup(aPowerup);
	}

	/// <summary>
	/// True when a quest goal or level-up update is waiting or the top panel has pending events;
	/// checked in that order.
	/// </summary>
	public override bool IsSomePopUpInQueue() {
		// MQ FLAG
		if (ContextResolver.Resolve<MasterQuestManager>().CheckForUpdates("quest2.goalCompleted")) {
			return true;
		}
		// LEVEL FLAG
		if (ContextResolver.Resolve<LevelUpManager>().CheckForUpdates("user.levelUp")) {
			return true;
		}
		// GENERIC FLAG
		if (ContextResolver.Resolve<TopPanelsManager>().PendingEventsCount > 0) {
			return true;
		}
		return false;
	}

	public override void EndSpinAnim() {
		// Ends the priority event, then releases the level and quest updates queued in StartSpin.
		ContextResolver.Resolve<TopPanelsManager>().PriorityEventEnded();
		FlushEvents();
	}

	public override void FlushEvents() {
		ContextResolver.Resolve<MasterQuestManager>().FlushUpdates();
		if (mLevelUpServiceHandler != null)
		{
			mLevelUpServiceHandler.FlushUpdates();
		}
	}

	public override SpinHistory GetSpinHistory() {
		return mSpinHistory;
	}

	public override void ClearBankupdates() {
		// Calls ClearUpdates(true) on the bank manager; does nothing if Awake failed to find it.
		if (mBankManager != null)
			mBankManager.ClearUpdates(true);
	}

	public override void FlushBankUpdates() {
		if (mBankManager != null) {
			// Releases the coin and xp updates queued in StartSpin.
			mBankManager.FlushSpecificCurrencyUpdates("coin");
			mBankManager.FlushSpecificCurrencyUpdates("sky:xp");
		}
	}

	public override void FlushBankUpdateXP() {
		if (mBankManager != null) {
			mBankManager.FlushSpecificCurrencyUpdates("sky:xp");
		}
	}

	public override void StartDoubleOrNothing(DoubleOrNothingResponse aDoubleOrNothingResponse, int aBaseValue, int aGameId) {

		TFCServiceHandler lTFCServiceHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<TFCServiceHandler>();
		// The reply is not handled here. The request is sent, then mOuterResponse is reset to -1
		// and the callback saved, so Update calls that callback once mOuterResponse becomes
		// non-negative.
		lTFCServiceHandler.SendDoubleOrNothing(aGameId, aBaseValue);

		mOuterResponse = -1;
		mWaitForOuterResponse = true;
		mDoubleOrNothingResponse = aDoubleOrNothingResponse;
	}



	#region POWERUP CAN BE PAUSED

	private SKUServiceHandler GetSKUServiceHandler()
	{
		Client lClient = ContextResolver.Resolve<NetworkService>().Client;
		return lClient.FindServiceHandler<SKUServiceHandler>();
	}

	private void HandleOnOnPowerUpPaused (bool success, Melnomex.Server.API.Error error, Powerup_Paused response)
	{
		// A pause increments the counter and a resume decrements it.
		++mPowerUpPaused;
	}
		
	private void HandleOnOnPowerUpResumed (bool success, Melnomex.Server.API.Error error, Powerup_Resumed response)
	{
		--mPowerUpPaused;
	}

	public override void PausePowerUp() {
		// Pauses through the SKU manager, then updates the bottom bar only if it exists.
		ContextResolver.Resolve<SKUManager>().PausePowerUp();
		if (BottomGui.mInstance != null) {
			BottomGui.mInstance.PausePowerup(true);
		}
	}

	public override void ResumePowerUp() {
		ContextResolver.Resolve<SKUManager>().ResumePowerUp();
		if (BottomGui.mInstance != null) {
			BottomGui.mInstance.PausePowerup(false);
		}
	}

	#endregion


}
