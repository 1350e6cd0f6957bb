/*
 * Stands in for the game server locally: it picks a symbol table per game id, creates a
 * dragon-specific or general machine component in Awake, and answers spin and double-or-nothing
 * requests after a random delay through the supplied callback. Static helpers dispatch on
 * DGame.mGameID to the matching machine's reels and pay lines. A spin shuffles the grid, may swap
 * in the staged mtxNext on a chosen spin number, then evaluates only the pay lines set by
 * SetPayLineCount. The dragon branch of a spin stores bonus type 6 in
 * LocalMachineBase.mBonusDummy, which GetBonusArray later reads to choose its output.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class LocalServer : Server
{
	/// <summary>
	/// The active table, shared by every instance. It stays null until InitSymbolSet runs, and the
	/// index helpers below read its Length without a check, so they need that call first.
	/// </summary>
	public static Symbol[] mSymbols;

	/// <summary>
	/// InitSymbolSet chooses among these static tables. It hands out the same Symbol objects each
	/// time, so a flag set on an entry persists from one game to the next.
	/// </summary>
	private static Symbol[] mCommon_Symbols_MathModel0 = new Symbol[]
	{
		new Symbol(0,	"1",			Symbol.SymbolType.NONE,		"symbol_1",				"",	"",				0.0f,		5.0f,	30.0f,		75.0f	),
		new Symbol(1,	"2",			Symbol.SymbolType.NONE,		"symbol_2",				"",	"",				0.0f,		5.0f,	75.0f,		100.0f	),
		new Symbol(2,	"3",			Symbol.SymbolType.NONE,		"symbol_3",				"",	"",				0.0f,		10.0f,	80.0f,		120.0f	),
		new Symbol(3,	"4",			Symbol.SymbolType.NONE,		"symbol_4",				"",	"",				0.0f,		10.0f,	100.0f,		200.0f	),
		new Symbol(4,	"5",			Symbol.SymbolType.NONE,		"symbol_5",				"",	"",				0.0f,		15.0f,	125.0f,		350.0f	),
		new Symbol(5,	"6",			Symbol.SymbolType.NONE,		"symbol_6",				"",	"",				0.0f,		15.0f,	150.0f,		400.0f	),
		new Symbol(6,	"7",			Symbol.SymbolType.NONE,		"symbol_7",				"",	"",				0.0f,		20.0f,	200.0f,		500.0f	),
		new Symbol(7,	"8",			Symbol.SymbolType.NONE,		"symbol_8",				"",	"",				0.0f,		25.0f,	500.0f,		2000.0f	),
		new Symbol(8,	"Wild",			Symbol.SymbolType.WILD,		"symbol_wild",			"",	"",				5.0f,		50.0f,	1200.0f,	4000.0f	),
		new Symbol(9,	"Freespins",	Symbol.SymbolType.SCATTER,	"symbol_scatter",		"symbol_scatter",	"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(10,	"Bonus",		Symbol.SymbolType.BONUS,	"symbol_bonus",			"symbol_bonus",		"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(11,	"Jackpot",		Symbol.SymbolType.JACKPOT,	"progressive_jackpot",	"progressive_jackpot",		"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(12,	"Multiplier",		Symbol.SymbolType.MULTI,	"symbol_multiplier",	"symbol_multiplier",		"",				0.0f,		0.0f,	0.0f,		0.0f	)
	};

	private static Symbol[] mCommon_Symbols_MathModel1 = new Symbol[]
	{
		new Symbol(0,	"1",			Symbol.SymbolType.NONE,		"symbol_1",				"",	"",				0.0f,		5.0f,	20.0f,		100.0f	),
		new Symbol(1,	"2",			Symbol.SymbolType.NONE,		"symbol_2",				"",	"",				0.0f,		5.0f,	30.0f,		125.0f	),
		new Symbol(2,	"3",			Symbol.SymbolType.NONE,		"symbol_3",				"",	"",				0.0f,		10.0f,	40.0f,		150.0f	),
		new Symbol(3,	"4",			Symbol.SymbolType.NONE,		"symbol_4",				"",	"",				0.0f,		10.0f,	50.0f,		250.0f	),
		new Symbol(4,	"5",			Symbol.SymbolType.NONE,		"symbol_5",				"",	"",				0.0f,		15.0f,	80.0f,		400.0f	),
		new Symbol(5,	"6",			Symbol.SymbolType.NONE,		"symbol_6",				"",	"",				0.0f,		20.0f,	100.0f,		500.0f	),
		new Symbol(6,	"7",			Symbol.SymbolType.NONE,		"symbol_7",				"",	"",				0.0f,		25.0f,	200.0f,		1000.0f	),
		new Symbol(7,	"8",			Symbol.SymbolType.NONE,		"symbol_8",				"",	"",				0.0f,		50.0f,	500.0f,		2500.0f	),
		new Symbol(8,	"Wild",			Symbol.SymbolType.WILD,		"symbol_wild",			"",	"",				10.0f,		100.0f,	1000.0f,		5000.0f	),
		new Symbol(9,	"Freespins",	Symbol.SymbolType.SCATTER,	"symbol_scatter",		"symbol_scatter",	"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(10,	"Bonus",		Symbol.SymbolType.BONUS,	"symbol_bonus",			"symbol_bonus",		"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(11,	"Jackpot",		Symbol.SymbolType.JACKPOT,	"progressive_jackpot",	"progressive_jackpot",		"",				0.0f,		0.0f,	0.0f,		0.0f	)
	};

	private static Symbol[] mCommon_Symbols_MathModel2 = new Symbol[]
	{
		new Symbol(0,	"1",			Symbol.SymbolType.NONE,		"symbol_1",				"",	"",				0.0f,		2.0f,	10.0f,		50.0f	),
		new Symbol(1,	"2",			Symbol.SymbolType.NONE,		"symbol_2",				"",	"",				0.0f,		3.0f,	20.0f,		100.0f	),
		new Symbol(2,	"3",			Symbol.SymbolType.NONE,		"symbol_3",				"",	"",				0.0f,		5.0f,	30.0f,		100.0f	),
		new Symbol(3,	"4",			Symbol.SymbolType.NONE,		"symbol_4",				"",	"",				0.0f,		5.0f,	40.0f,		130.0f	),
		new Symbol(4,	"5",			Symbol.SymbolType.NONE,		"symbol_5",				"",	"",				0.0f,		10.0f,	50.0f,		170.0f	),
		new Symbol(5,	"6",			Symbol.SymbolType.NONE,		"symbol_6",				"",	"",				0.0f,		12.0f,	75.0f,		300.0f	),
		new Symbol(6,	"7",			Symbol.SymbolType.NONE,		"symbol_7",				"",	"",				0.0f,		15.0f,	100.0f,		400.0f	),
		new Symbol(7,	"8",			Symbol.SymbolType.NONE,		"symbol_8",				"",	"",				0.0f,		20.0f,	250.0f,		500.0f	),
		new Symbol(8,	"Wild",			Symbol.SymbolType.WILD,		"symbol_wild",			"",	"",				5.0f,		25.0f,	500.0f,		2000.0f	),
		new Symbol(9,	"Freespins",	Symbol.SymbolType.SCATTER,	"symbol_scatter",		"symbol_scatter",	"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(10,	"Bonus",		Symbol.SymbolType.BONUS,	"symbol_bonus",			"symbol_bonus",		"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(11,	"Jackpot",		Symbol.SymbolType.JACKPOT,	"progressive_jackpot",			"progressive_jackpot",		"",				0.0f,		0.0f,	0.0f,		0.0f	)
	};

	private static Symbol[] mCommon_Symbols_MathModel3 = new Symbol[]
	{
		new Symbol(0,	"1",			Symbol.SymbolType.NONE,		"Blooming_Trowel_Prefab",		"",	"",				0.0f,		5.0f,	25.0f,		100.0f	),
		new Symbol(1,	"2",			Symbol.SymbolType.NONE,		"Blooming_Gloves_prefab",				"",	"",				0.0f,		5.0f,	25.0f,		100.0f	),
		new Symbol(2,	"3",			Symbol.SymbolType.NONE,		"Blooming_Nest_prefab",				"",	"",				0.0f,		5.0f,	25.0f,		100.0f	),
		new Symbol(3,	"4",			Symbol.SymbolType.NONE,		"Blooming_Can_prefab",				"",	"",				0.0f,		5.0f,	25.0f,		100.0f	),
		new Symbol(4,	"5",			Symbol.SymbolType.NONE,		"Blooming_Butterfly04_prefab",				"",	"",				0.0f,		25.0f,	100.0f,		250.0f	),
		new Symbol(5,	"6",			Symbol.SymbolType.NONE,		"Blooming_Butterfly03_prefab",				"",	"",				0.0f,		25.0f,	250.0f,		400.0f	),
		new Symbol(6,	"7",			Symbol.SymbolType.NONE,		"Blooming_Butterfly02_prefab",				"",	"",				0.0f,		30.0f,	350.0f,		800.0f	),
		new Symbol(7,	"8",			Symbol.SymbolType.NONE,		"Blooming_Butterfly01_prefab",				"",	"",				0.0f,		40.0f,	400.0f,		1000.0f	),
		new Symbol(8,	"Wild",			Symbol.SymbolType.WILD,		"Blooming_Dandelion_prefab",				"",	"",				5.0f,		50.0f,	800.0f,		4000.0f	),
		new Symbol(9,	"Freespins",	Symbol.SymbolType.SCATTER,	"Blooming_Gnome_prefab",		"symbol_scatter",	"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(10,	"Bonus",		Symbol.SymbolType.BONUS,	"Blooming_Seed_prefab",		"symbol_bonus",		"",				0.0f,		0.0f,	0.0f,		0.0f	)
	};

	private static Symbol[] mCommon_Symbols_MathModel4 = new Symbol[]
	{
		new Symbol(0,	"Massage",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal06",				"",	"",				0.0f,		5.0f,	25.0f,		50.0f	),
		new Symbol(1,	"Pitcher",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal02",				"",	"",				0.0f,		5.0f,	30.0f,		75.0f	),
		new Symbol(2,	"Towels",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal03",				"",	"",				0.0f,		5.0f,	40.0f,		100.0f	),
		new Symbol(3,	"Bonsai",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal04",				"",	"",				0.0f,		10.0f,	50.0f,		200.0f	),
		new Symbol(4,	"Bamboo",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal05",				"",	"",				0.0f,		10.0f,	60.0f,		300.0f	),
		new Symbol(5,	"Cucumber",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal01",				"",	"",				0.0f,		15.0f,	100.0f,		1000.0f	),
		new Symbol(6,	"Candles",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal07",				"",	"",				0.0f,		20.0f,	100.0f,		1200.0f	),
		new Symbol(7,	"Bottle",			Symbol.SymbolType.NONE,		"DaySpa_Symbol_Normal08",				"",	"",				5.0f,		25.0f,	500.0f,		3000.0f	),
		new Symbol(8,	"Wild",			Symbol.SymbolType.WILD,		"DaySpa_Symbol_Wild",				"",	"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(9,	"Freespins",	Symbol.SymbolType.SCATTER,	"",		"",	"",				0.0f,		0.0f,	0.0f,		0.0f	),
		new Symbol(10,	"Bonus",		Symbol.SymbolType.BONUS,	"DaySpa_Symbol_Bonus",		"",		"",				0.0f,		0.0f,	0.0f,		0.0f	)
	};

	/// <summary>
	/// Unlike the other tables, each entry here passes five trailing values, and the ids jump from
	/// 6 to 8. From the Wild on, the array position is one less than the id, so GetWildIndex
	/// returns 7 here.
	/// </summary>
	private static Symbol[] mCommon_Symbols_MathModelSix1 = new Symbol[]
	{
		new Symbol(0,	"1",			Symbol.SymbolType.NONE,		"symbol_1",				"",	"",				0.0f,		0.0f,	10.0f,		25.0f,		50.0f	),
		new Symbol(1,	"2",			Symbol.SymbolType.NONE,		"symbol_2",				"",	"",				0.0f,		0.0f,	10.0f,		25.0f,		50.0f	),
		new Symbol(2,	"3",			Symbol.SymbolType.NONE,		"symbol_3",				"",	"",				0.0f,		0.0f,	10.0f,		25.0f,		50.0f	),
		new Symbol(3,	"4",			Symbol.SymbolType.NONE,		"symbol_4",				"",	"",				0.0f,		0.0f,	10.0f,		25.0f,		50.0f	),
		new Symbol(4,	"5",			Symbol.SymbolType.NONE,		"symbol_5",				"",	"",				0.0f,		5.0f,	10.0f,		40.0f,		150.0f	),
		new Symbol(5,	"6",			Symbol.SymbolType.NONE,		"symbol_6",				"",	"",				0.0f,		5.0f,	15.0f,		50.0f,		250.0f	),
		new Symbol(6,	"7",			Symbol.SymbolType.NONE,		"symbol_7",				"",	"",				5.0f,		10.0f,	25.0f,		100.0f,		500.0f	),
		new Symbol(8,	"Wild",			Symbol.SymbolType.WILD,		"symbol_wild",			"",	"",				10.0f,		100.0f,	1000.0f,		5000.0f	,		5000.0f),
		new Symbol(9,	"Freespins",	Symbol.SymbolType.SCATTER,	"symbol_scatter",		"symbol_scatter",	"",				0.0f,		0.0f,	0.0f,		0.0f	,		0.0f),
		new Symbol(10,	"Bonus",		Symbol.SymbolType.BONUS,	"symbol_bonus",			"symbol_bonus",		"",				0.0f,		0.0f,	0.0f,		0.0f	,		0.0f),
		new Symbol(11,	"Jackpot",		Symbol.SymbolType.JACKPOT,	"progressive_jackpot",			"progressive_jackpot",		"",				0.0f,		0.0f,	0.0f,		0.0f,		0.0f	)
	};

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, giving static access to the current instance.
	/// </summary>
	public static LocalServer mServer = null;

	private LocalMachineBase mMachine;
	/// <summary>
	/// Pay line indices passed to every evaluation; the list is empty until SetPayLineCount fills
	/// it.
	/// </summary>
	public List<int> mActivePaylists;

	public static int mSpinNum = 0;
	/// <summary>
	/// When the spin counter reaches this number, the shuffled grid is replaced by mtxNext. The -1
	/// default never matches, because the counter is already at least 1 when it is compared.
	/// </summary>
	public static int mSpinNumNext = -1;
	/// <summary>
	/// Sized for the longest copy, 24 entries for dragon; other games read only the first 15.
	/// </summary>
	public static int[] mtxNext = new int[24];
	/// <summary>
	/// Created and initialised once in Awake, then reused for every evaluation and passed to every
	/// spin callback.
	/// </summary>
	private SpinInfo mSpinInfo;

	/// <summary>
	/// Fifteen rows of four values; GetBonusArray reads one row starting at jj * 4.
	/// </summary>
	readonly static int[] mNutAwards = new int[]{
	1,2,3,4,
	1,2,4,9,
	2,3,5,7,
	2,3,4,9,
	2,4,5,7,
	2,5,6,10,
	3,4,5,10,
	3,5,7,25,
	4,5,10,50,
	1,7,10,100,
	3,8,20,200,
	4,5,10,600,
	2,5,25,700,
	1,3,10,800,
	3,10,25,1000};

	/// <summary>
	/// Linear search that returns the array position, not the symbol id, of the first wild in the
	/// active table, or -1 if there is none.
	/// </summary>
	public static int GetWildIndex()
	{
		for( int aNdx = 0; aNdx < mSymbols.Length; aNdx++ )
		{
			if( mSymbols[aNdx].IsWild() )
				return aNdx;
		}
		return -1;
	}
	
	/// <summary>
	/// Only the amazonia table has a multiplier entry, so for every other game this returns -1.
	/// </summary>
	private static int GetMultiplyIndex()
	{
		for( int aNdx = 0; aNdx < mSymbols.Length; aNdx++ )
		{
			if( mSymbols[aNdx].IsMulti() )
				return aNdx;
		}
		return -1;		
	}
	
	private static int GetScatterIndex()
	{
		for( int aNdx = 0; aNdx < mSymbols.Length; aNdx++ )
		{
			if( mSymbols[aNdx].IsScatter() )
				return aNdx;
		}
		return -1;		
	}
	
	void OnDestroy()
	{
		// Clears the static handle so it does not keep pointing at a destroyed instance.
		mServer = null;
	}
	
	/// <summary>
	/// Dragon uses LocalMachineSix's static pay lines and every other game id uses LocalMachine's;
	/// the next two helpers dispatch the same way.
	/// </summary>
	public static int[][] GetPayLines()
	{
		if (DGame.mGameID == "dragon"){
						return LocalMachineSix.mPayLines;
		}else{
			return LocalMachine.GetPayLines();
		}
	}
	
	public static int GetRandomSymbol(int aColumn, int aReelNdx)
	{		
		if (DGame.mGameID == "dragon"){
			return LocalMachineSix.GetOneRandomSymbol(aColumn, aReelNdx);
		}else
			return LocalMachine.GetOneRandomSymbol(aColumn, aReelNdx);
	}
	
	public static int[] GetPReel(int aReelNdx)
	{
		if (DGame.mGameID == "dragon")
			return LocalMachineSix.GetPReelCopy(aReelNdx);
		else
			return LocalMachine.GetPReelCopy(aReelNdx);
	}
	
	/// <summary>
	/// The machine component must exist before any spin. The pay line count is taken from the
	/// game-specific table that GetPayLines chooses.
	/// </summary>
	void Awake()
	{
		mServer = this;
		mActivePaylists = new List<int>();
		if (DGame.mGameID == "dragon"){

			gameObject.AddComponent<LocalMachineSix>();
			// Fetches the component just added by its type name string; the as-cast yields null if
			// the name and type do not match.
			mMachine = gameObject.GetComponent("LocalMachineSix") as LocalMachineSix;
		
		}else{

			gameObject.AddComponent<LocalMachine>();
			mMachine = gameObject.GetComponent("LocalMachine") as LocalMachine;
		}
		PayLineMan.mPayLineCount = GetPayLines().Length;
		mSpinInfo = new SpinInfo();
		mSpinInfo.Init();
	}
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log("Localserver started...");
	}
	
	/// <summary>
	/// cats, coctail and irish share model 2; garden uses 3, spa 4, dragon the six table and
	/// amazonia 0. Any other id, including null, falls through to model 1.
	/// </summary>
	public static void InitSymbolSet(string aGameId )
	{
		if(aGameId == "cats" || aGameId == "coctail" || aGameId == "irish"){
			mSymbols = mCommon_Symbols_MathModel2;

		}else if(aGameId == "garden"){
			mSymbols = mCommon_Symbols_MathModel3;

		}else if(aGameId == "spa"){

			mSymbols = mCommon_Symbols_MathModel4;
		}else if(aGameId == "dragon"){

			mSymbols = mCommon_Symbols_MathModelSix1;
		}else if(aGameId == "amazonia"){
			mSymbols = mCommon_Symbols_MathModel0;

		}else{

			
			mSymbols = mCommon_Symbols_MathModel1;
		}
		// Resets the flag on every entry, because the tables are static and a value set during an
		// earlier game would otherwise carry over.
		for(int i = 0; i < mSymbols.Length; i++){

			mSymbols[i].mHoldLastFrame = false;
			
		}
	}
	
	/// <summary>
	/// The starting grid comes from a shuffle with an empty game name, and it bypasses the spin
	/// counter and the staged override.
	/// </summary>
	public override int[] GetInitialTiles()
	{
		int[] mtx = mMachine.Shuffle("");
		return mtx;
	}

	
	/// <summary>
	/// Waits between 0.5 and 2.5 seconds (0.5 plus 2 times a value from 0 to 1). It then reports
	/// the grid, wins and spin info through the callback rather than a return value.
	/// </summary>
	IEnumerator Shuffle(string aGame, SpinResponse aCallback, int aBet)
	{
		yield return new WaitForSeconds(0.5f + 2.0f * UnityEngine.Random.value);
		int[] mtx = mMachine.Shuffle(aGame);		
		mSpinNum++;
		// For example, with mSpinNumNext = 5 the fifth spin copies mtxNext over the first 15 tiles
		// (24 for dragon) before evaluation, so wins are computed for the staged grid.
		if (mSpinNum == mSpinNumNext) {
			int ig = 15;
			if (DGame.mGameID == "dragon")
				ig = 24;
			for (int i = 0; i < ig; i++) {
				mtx [i] = mtxNext [i];
			}
		}
		List<Wining> winings = mMachine.EvaluatePayLines( aGame, mtx, mActivePaylists, aBet , mSpinInfo);
		// On dragon's spin with a free-spin count of 1, a bonus entry of type 6 is appended and
		// the first entry's type is set to 6. If nothing won, the appended entry is itself
		// winings[0].
		if(DGame.mGameID == "dragon" &&  DGame.mInstance.mFreeSpinCount == 1 ){
			LocalMachineBase.mBonusDummy = 6;		
			List<int> bonus = new List<int>();
			Wining win = new Wining(1, bonus, 0, LocalMachineBase.mBonusDummy );
			winings.Add(win);
			winings[0].mBonusType = LocalMachineBase.mBonusDummy;
		}
		aCallback(mtx,winings, mSpinInfo);
	}



	/// <summary>
	/// aFreeSpin is not used. The result arrives later through aSpinResponse, and it never arrives
	/// if this object is destroyed or its GameObject deactivated before the delay ends.
	/// </summary>
	public override void StartSpin(bool aFreeSpin, string aGameID, SpinResponse aSpinResponse, int aBet)
	{	
		StartCoroutine(Shuffle(aGameID, aSpinResponse, aBet));	
	}
	
	
	/// <summary>
	/// Evaluates a grid supplied from outside. It replaces mActivePaylists with 0..aPayLineCount-1,
	/// which also changes the lines used by later local spins.
	/// </summary>
	public List<Wining> GetWiningValueIfNotLocalServer(int[] aMtx , int aBet, int aPayLineCount)
	{
		SetPayLineCount(aPayLineCount);
		List<Wining> retWiningList  = mMachine.EvaluatePayLines(string.Empty, aMtx, mActivePaylists, aBet, mSpinInfo);
		return retWiningList;
	}


	
	/// <summary>
	/// After the same random delay, it returns aBaseValue when Random.value exceeds 0.5 and 0
	/// otherwise, which is close to even odds.
	/// </summary>
	IEnumerator DoubleOrNothing(DoubleOrNothingResponse aCallback, int aBaseValue)
	{
		yield return new WaitForSeconds(0.5f + 2.0f * UnityEngine.Random.value);
		if(UnityEngine.Random.value > 0.5f)
			aCallback(aBaseValue);
		else
			aCallback(0);
	}

	/// <summary>
	/// aGameId is not used.
	/// </summary>
	public override void StartDoubleOrNothing(DoubleOrNothingResponse aDoubleOrNothingResponse, int aBaseValue , int aGameId)
	{
		StartCoroutine(DoubleOrNothing(aDoubleOrNothingResponse, aBaseValue));
	}

	/// <summary>
	/// Fills the list with 0..aCount-1, so 20 gives indices 0 through 19. Zero or a negative count
	/// leaves the list empty.
	/// </summary>
	public override void SetPayLineCount(int aCount)
	{
		mActivePaylists.Clear();
		for(int i = 0; i < aCount; i++)
			mActivePaylists.Add(i);
	}
	
	/// <summary>
	/// Appends in order without clearing, so three calls with the same four values build a 12-entry
	/// list.
	/// </summary>
	public static void FillIntList(List<int> aList, int[] aArray)
	{
		for(int i = 0; i < aArray.Length; i++)
			aList.Add(aArray[i]);
	}
	
	/// <summary>
	/// Always returns a 12-entry array whose contents depend on the game id. Most branches scale
	/// one mNutAwards row by the stake read from the bottom GUI.
	/// </summary>
	public override int[] GetBonusArray()
	{
		int[] mAwardArray;
		// Random.Range with int bounds excludes the upper one, so with 60 / 4 - 1 = 14 as the
		// bound, jj falls from 0 to 13.
		int jj = (int)UnityEngine.Random.Range(0, mNutAwards.Length / 4 - 1);
		
		int m_Stake = DGame.mInstance.mBottomGUI.GetStakeValue();

		if (DGame.mGameID == "amazonia" || DGame.mGameID == "neon") {
		
			// Each of the row's four values goes in three times, and then 12 draws without
			// replacement place them in random order. For example, row 0 with a stake of 10 yields
			// 10, 20, 30 and 40, three times each.
			var wins = new int[]{mNutAwards[jj * 4], mNutAwards[jj * 4 + 1], mNutAwards[jj * 4 + 2], mNutAwards[jj * 4 + 3]};
			mAwardArray = new int[12];		
			var widx = new List<int>();
			for(int j=0; j<3; j++){
				FillIntList(widx, wins);
			}
			for(int i=0;i<12;i++) {
				// Range(0, Count-1) yields 0 to Count-2, and adding 0.5 before truncating leaves
				// that value unchanged. The list's last element is therefore taken only when it is
				// the sole one left, where Range(0, 0) returns 0.
				var nd =(int)(UnityEngine.Random.Range(0,widx.Count-1) +0.5f);
				mAwardArray[i]=widx[nd]*m_Stake;
				widx.RemoveAt(nd);
			}
	
		}else if(DGame.mGameID == "cats"){
			// An even mBonusDummy selects the short form: the row's first and last values scaled
			// by the stake, plus a 0 or 1 in slot 2, with the rest left at zero. For example, row
			// 3 with a stake of 5 gives 10, 45 and then 0 or 1.
			var m_IsFreeGame = ( (LocalMachineBase.mBonusDummy) & 1) == 0;
			if(m_IsFreeGame){
				var wins = new int[]{mNutAwards[jj * 4], mNutAwards[jj * 4 + 1], mNutAwards[jj * 4 + 2], mNutAwards[jj * 4 + 3]};
				mAwardArray = new int[12];
				mAwardArray[0] = wins[0]*m_Stake;
				mAwardArray[1] = wins[3]*m_Stake;
				mAwardArray[2] = (int)(UnityEngine.Random.value*100) % 2;
			}else{
				var wins = new int[]{mNutAwards[jj * 4], mNutAwards[jj * 4 + 1], mNutAwards[jj * 4 + 2], mNutAwards[jj * 4 + 3]};
				mAwardArray = new int[12];
				var widx = new List<int>();
				for(int j=0; j<3; j++){
					FillIntList(widx, wins);
				}
				for(int i=0;i<12;i++) {
					var nd =(int)(UnityEngine.Random.Range(0,widx.Count-1) +0.5f);
					mAwardArray[i]=widx[nd]*m_Stake;
					widx.RemoveAt(nd);
				}
			}

		}else	if (DGame.mGameID == "dragon"){
			 	mAwardArray = new int[12];
				// Bonus type 6 is set by the dragon spin branch. With it, slot 0 holds the free
				// spins won and slot 1 a fixed 77; otherwise seven fixed values fill slots 0 to 6.
				if( LocalMachineBase.mBonusDummy == 6){
					mAwardArray[0] = DGame.mInstance.mFreeSpinWon;			
					mAwardArray[1] = 77;
				}else{
					mAwardArray[0] = 100;
					mAwardArray[1] = 200;
					mAwardArray[2] = 300;
					mAwardArray[3] = 400;
				mAwardArray[4] = -1;
				mAwardArray[5] = 600;
				mAwardArray[6] = 0;
				}

		}else	if (DGame.mGameID == "spa") {
		

			var wins = new int[]{mNutAwards[jj*4], mNutAwards[jj*4+1], mNutAwards[jj*4+2], mNutAwards[jj*4+3]};
			mAwardArray = new int[12];
			var widx = new List<int>();
			for(int j=0; j<3; j++){
				FillIntList(widx, wins);
			}
			for(int i=0;i<12;i++) {
				var nd =(int)(UnityEngine.Random.Range(0,widx.Count-1) +0.5f);
				mAwardArray[i]=widx[nd]*m_Stake;
				// Same shuffle as above, but slots 6 to 11 are zeroed after their draw, leaving
				// six stake-scaled values. The removal still runs, so each draw takes from the
				// remaining entries.
				if(i > 5) mAwardArray[i] = 0;
				widx.RemoveAt(nd);
			}
		
		}else{	
			
			// Any other game id uses the same three-copies shuffle as amazonia.
			var wins = new int[]{mNutAwards[jj*4], mNutAwards[jj*4+1], mNutAwards[jj*4+2], mNutAwards[jj*4+3]};
			mAwardArray = new int[12];
		var widx = new List<int>();
			for(int j=0; j<3; j++){
				FillIntList(widx, wins);
		}
			for(int i=0;i<12;i++) {
				var nd =(int)(UnityEngine.Random.Range(0,widx.Count-1) +0.5f);
				mAwardArray[i]=widx[nd]*m_Stake;
				widx.RemoveAt(nd);
			}
		}

		return mAwardArray;
	}

	/// <summary>
	/// Copies the first five entries of LocalMachine.mMultipliers into a new array for every game
	/// id, dragon included, so callers can change the result without touching the source.
	/// </summary>
	public override int[] GetMultiplierArray()
	{
		int[] mArray = new int[5];
		for(int m=0;m<5;m++)
		mArray[m] = LocalMachine.mMultipliers[m];
		
		return mArray;
		
	}
	
	/// <summary>
	/// Lets callers tell this local implementation apart from other Server subclasses.
	/// </summary>
	public override bool IsLocalServer()
	{
		return true;
	}
}
