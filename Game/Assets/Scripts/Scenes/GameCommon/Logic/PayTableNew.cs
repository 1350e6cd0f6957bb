/*
 * Builds and runs a three-page pay table panel whose layout depends on DGame.mGameID. Start runs
 * SetStartValue once: it loads the game's prefab under this object, caches the pages, the title
 * sprite and a grid of payout labels, hooks the navigation buttons and then hides the panel.
 * SetChangesAfterInfoButton shows or hides the panel; on show it returns to page 0 and refills the
 * labels from LocalServer.mSymbols scaled by the current bet. When DGame.IsCheatEnabled() is true,
 * extra buttons on the grid cells, on page 1 and on page 2 record a symbol, feature or payline
 * choice. Pressing Back then turns that choice into a forced next reel matrix in
 * LocalServer.mtxNext.
 */
using UnityEngine;

public class PayTableNew : MonoBehaviour 
{
	/// <summary>
	/// Set in SetStartValue, so it refers to the last instance that ran setup.
	/// </summary>
	public static PayTableNew mInstance	= null;
	private GameObject mBottomGUIRoot	= null;
	private GameObject myUIFont			= null;
	
	private GameObject	mPayTableButtonLeft		= null;
	private GameObject	mPayTableButtonRight		= null;
	private GameObject	mPayTableButtonBack		= null;
	
	/// <summary>
	/// Holds exactly mMaxPageNumber entries (3): page 0 and page 1 share the winning-symbols title,
	/// and page 2 holds the payline grid.
	/// </summary>
	private GameObject[] mPages				= null;
	
	private UISprite mSprTitle				= null;
	/// <summary>
	/// Indexed [row, symbol]. Rows below mSymbolsFromI are never filled and stay null, so every
	/// loop over this array starts at mSymbolsFromI.
	/// </summary>
	private UILabel[,] mPage0Labels			= null;
	
	private int mActualPage					= 0;
	private int mMaxPageNumber				= 0;
	
	/// <summary>
	/// Indexed by symbol index. Entries 0 to 11 match the debug symbol codes, and entry 12 is used
	/// only for the amazonia multiplier sprite and the -6 debug code.
	/// </summary>
	private string[] spriteWinningSymbolsString	= new string[] { "symbol_1_0001", "symbol_2_0001", "symbol_3_0001", "symbol_4_0001",
																 "symbol_5_0001", "symbol_6_0001", "symbol_7_0001", "symbol_8_0001",
																 "symbol_wild_0001", "symbol_scatter_0001", "symbol_bonus_0001",
																 "progressive_jackpot_0001" ,"symbol_multiplier_0001"};
	
	private int mSymbolsWidth;
	private int mSymbolsHeight;
	/// <summary>
	/// First grid row that exists in the prefab: 1 by default and 0 for dragon and spa, so those
	/// games show one more payout row.
	/// </summary>
	private int mSymbolsFromI;
	private UISprite[,] mTableSprites;
	private UIButton[,] mTableButtons;
	
	private UILabel mTableButtonLabelFree;
	private UILabel mTableButtonLabelWild;
	private UILabel mTableButtonLabelBonus;
	private UILabel mTableButtonLabelProgressiv;
	private UILabel mTableButtonLabelMegaSymbol;
	
	/// <summary>
	/// Sized [columns on screen, rows on screen] in the payline grid. It is only created when
	/// cheats are enabled, and ClearPayLineStuffs reads it with the same per-game sizes.
	/// </summary>
	private UISprite[,] mTablePayLinesBg;
	private string mPayLineSpriteName		= "avatar outline";
	
	/// <summary>
	/// Encodes the last debug grid tap. A positive value is the cell name "(row+1)(symbol+1)": for
	/// example, 34 means symbol index 3 and a count of 4. -2 to -6 stand for the Free, Wild, Bonus,
	/// Prog J and Multi buttons, and -1 means nothing is selected.
	/// </summary>
	public int lastTableButtonTapForDebug;

	/// <summary>
	/// Debug counter advanced by OnClickSetMegaSymbolValue; -1 means off.
	/// </summary>
	private int mMegaSymbolValue;
	/// <summary>
	/// Result written by AfterBackButtonDebugStuff; it is reset to -1 on every Back press while
	/// cheats are enabled.
	/// </summary>
	public int mMegaSymbolOutValue;
	
	/// <summary>
	/// One-based payline number chosen on page 2; SetMatrix subtracts one to index
	/// LocalServer.GetPayLines(). It is 0 until the debug setup sets it to 1.
	/// </summary>
	private int mPayLineValue			= 0;
	
	/// <summary>
	/// Count used for the -6 multiplier code. Each tap of that button cycles it 4, 5, 3, 4 and so
	/// on.
	/// </summary>
	private int mMultiplierCount			= 3;
	
	// Use this for initialization
	void Start () 
	{ 
		SetStartValue();
	}
	
	private void SetStartValue()
	{
		mMegaSymbolOutValue = -1;
		
		// Every branch below adds a prefab, and any unlisted game ID falls back to the amazonia
		// layout.
		this.gameObject.GetComponent<UIPanel>().depth = 20;
		mInstance = this;
		mBottomGUIRoot = GameObject.Find("BottomGui");

		GameObject lGoTmp;
		
		if (DGame.mGameID == "amazonia")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableAmazonia", -1, true);
		}
		else if (DGame.mGameID == "cats")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableCats", -1, true);
		}
		else if (DGame.mGameID == "neon")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableNeon", -1, true);
		}
		else if (DGame.mGameID == "treasure")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableTreasure", -1, true);
		}
		else if (DGame.mGameID == "pastryking")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTablePastryKing", -1, true);
		}
		else if (DGame.mGameID == "coctail")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableCoctail", -1, true);
		}
		else if (DGame.mGameID == "garden")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableGarden", -1, true);
		}
		else if (DGame.mGameID == "easter")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableEaster", -1, true);
		}
		else if (DGame.mGameID == "dragon")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableDragon", -1, true);
		}
		else if (DGame.mGameID == "irish")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableIrish", -1, true);
		}
		else if (DGame.mGameID == "hansel")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableHansel", -1, true);
		}
		else if (DGame.mGameID == "spa")
		{
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableSpa", -1, true);
		}
		else 
		{ 
			lGoTmp = MyTools.AddChildPrefab (this.gameObject, "Prefabs/PayTableAmazonia", -1, true);
		}
		
		myUIFont = MyTools.GetResource ("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
		
		// The page count is fixed, so the prefab must contain pt_page0 to pt_page2 or the lookups
		// below fail.
		mMaxPageNumber = 3;
		mPages = new GameObject[mMaxPageNumber];
		
		mPages[0] = MyTools.FindObjectReq(lGoTmp, "pt_page0");
		mPages[1] = MyTools.FindObjectReq(lGoTmp, "pt_page1");
		mPages[2] = MyTools.FindObjectReq(lGoTmp, "pt_page2");
		
		// Assigns the current game atlas to the symbol sprites winning_symbols_0 to
		// winning_symbols_10; winning_symbols_11 keeps its prefab atlas.
		for (int i = 0; i < 11; ++i)
		{
			GameObject lGoTemp = MyTools.FindObjectReq(this.gameObject, "winning_symbols_" + i);
			
			UISprite lCurSprite = lGoTemp.GetComponent<UISprite>();
			lCurSprite.atlas = DGame.GetAtlas();
		}

		mSprTitle = MyTools.FindObjectReq(this.gameObject, "pt_title").GetComponent<UISprite>();

		// Grid size is 4 rows by 8 symbols from row 1 (3 visible rows). Dragon uses 5 rows by 7
		// symbols from row 0, and spa uses 4 by 8 from row 0.
		mSymbolsWidth = 8;
		mSymbolsHeight = 4;
		mSymbolsFromI = 1;
		if (DGame.mGameID == "dragon")
		{
			mSymbolsWidth = 7;
			mSymbolsHeight = 5;
			mSymbolsFromI = 0;
		}
		else if (DGame.mGameID == "spa")
		{
			mSymbolsFromI = 0;	
		}
		mPage0Labels = new UILabel[mSymbolsHeight, mSymbolsWidth];
		for (int i = mSymbolsFromI; i < mSymbolsHeight; ++i)
		{	
			for (int k = 0; k < mSymbolsWidth; ++k)
			{
				// Cells are named by one-based row and column digits, for example "21" for row 1,
				// symbol 0, so the names only decode while both values stay below 10.
				GameObject lGoTemp = MyTools.FindObjectReq(this.gameObject, (i + 1) + "" + (k + 1));
				GameObject lGoTemp2 = MyTools.FindObjectReq(lGoTemp, "Label");
				
				UILabel lLabelCurLabel = lGoTemp2.GetComponent<UILabel>();
				mPage0Labels[i, k] = lLabelCurLabel;
				
				// Games not listed here keep the label color from their prefab.
				if (DGame.mGameID == "pastryking")
				{
					lLabelCurLabel.color = new Color(180f / 255f, 95f / 255f, 130f / 255f);
				}
				else if (DGame.mGameID == "easter")
				{
					lLabelCurLabel.color = new Color(95f / 255f, 135f / 255f, 180f / 255f);
				}
				else if (DGame.mGameID == "dragon")
				{
					lLabelCurLabel.color = new Color(255f / 255f, 115f / 255f, 0f / 255f);
				}
				else if (DGame.mGameID == "irish")
				{
					lLabelCurLabel.color = new Color(39f / 255f, 40f / 255f, 35f / 255f);
				}
				else if (DGame.mGameID == "hansel")
				{
					lLabelCurLabel.color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
				}
			}
		}
		
		// Order matters: the jackpot symbols and the debug setup both read mPages, the debug setup
		// also reads mPage0Labels positions, and SetPagesActives needs mSprTitle.
		SetProgressiveJackpotSymbols();
		SetControllers();
		SetDebugPluszBonuszBigyok();
		
		SetPagesActives();
		
		// The panel starts hidden, and SetChangesAfterInfoButton(true) is the way it is shown.
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the fifth label and the twelfth symbol on page 1 for every game except neon. Amazonia
	/// then turns them back on and uses them for the multiplier symbol.
	/// </summary>
	private void SetProgressiveJackpotSymbols()
	{
		if (DGame.mGameID != "neon")
		{
			GameObject lGoTmp = MyTools.FindObjectReq(mPages[1], "winning_symbols_lab_5");
			if (lGoTmp)
			{
				lGoTmp.SetActive(false);
			}

			lGoTmp = MyTools.FindObjectReq(mPages[1], "winning_symbols_11");
			if (lGoTmp)
			{
				lGoTmp.SetActive(false);
			}
		}
 
		if (DGame.mGameID == "amazonia")
		{
			GameObject lGoTmp = MyTools.FindObjectReq(mPages[1], "winning_symbols_lab_5");
			if (lGoTmp)
			{
				lGoTmp.SetActive(true);
				lGoTmp.GetComponent<UILabel>().text = "This is the symbol 'Multiplier'.";
			}
			
			lGoTmp = MyTools.FindObjectReq(mPages[1], "winning_symbols_11");
			if (lGoTmp)
			{
				lGoTmp.SetActive(true);
				lGoTmp.GetComponent<UISprite>().spriteName = spriteWinningSymbolsString[12];
			}
		}		
	}
	
	/// <summary>
	/// Back, Left and Right handlers are added with +=, so calling this again would register them
	/// twice.
	/// </summary>
	private void SetControllers()
	{
		mPayTableButtonBack = MyTools.FindObjectReq(this.gameObject, "pt_buttonBack");
		UIEventListener.Get(mPayTableButtonBack).onClick += OnClickButtonBack;
		
		mPayTableButtonLeft = MyTools.FindObjectReq(this.gameObject, "pt_buttonLeft");
		UIEventListener.Get(mPayTableButtonLeft).onClick += this.OnClickButtonLeft;
		mPayTableButtonRight = MyTools.FindObjectReq(this.gameObject, "pt_buttonRight");
		UIEventListener.Get(mPayTableButtonRight).onClick += OnClickButtonRight;
	}
	
	/// <summary>
	/// Each label shows symbol k's pay value at index i multiplied by the current bet. For example,
	/// a pay value of 75 with a bet of 20 shows "1,500", and a product of 0 or less shows "-".
	/// </summary>
	public void SetPage0Labels()
	{
		for (int i = mSymbolsFromI; i < mSymbolsHeight; ++i)
		{		
			for (int k = 0; k < mSymbolsWidth; ++k)
			{
				// Page 0
				int lBetValue = BottomGui.mInstance.GetBetValue();
				float lValue = LocalServer.mSymbols[k].mPayValues[i] * lBetValue;
				mPage0Labels[i, k].text = lValue <= 0 ? "-" : string.Empty + lValue.ToString("#,#");
			}
		}
	}

	/// <summary>
	/// Wraps around: from page 0 the Left button goes to page 2.
	/// </summary>
	public void OnClickButtonLeft(GameObject go)
	{
		if (mActualPage > 0)
		{
			--mActualPage;
		}
		else
		{
			mActualPage = mMaxPageNumber - 1;
		}
		
		SetPagesActives();
	}

	/// <summary>
	/// Wraps around: from page 2 the Right button goes to page 0.
	/// </summary>
	public void OnClickButtonRight(GameObject go)
	{
		if (mActualPage < mMaxPageNumber - 1)
		{
			++mActualPage;
		}
		else
		{
			mActualPage = 0;
		}
		
		SetPagesActives();
	}

	/// <summary>
	/// Menu handling runs first, then any debug choice is turned into the forced next spin.
	/// </summary>
	public void OnClickButtonBack(GameObject go)
	{
		BottomGui.mInstance.OnClickMenu();
		
		AfterBackButtonDebugStuff();
	}
	
	/// <summary>
	/// Shows only the current page and swaps the title sprite between the winning-symbols and
	/// winning-lines art, using a per-game pixel size for each.
	/// </summary>
	private void SetPagesActives()
	{
		for (int i = 0; i < mMaxPageNumber; ++i)
		{
			if (i == mActualPage)
			{
				mPages[i].SetActive(true);
			}
			else
			{
				mPages[i].SetActive(false);
			}
		}
		
		if (mActualPage == 0 || mActualPage == 1)
		{
			mSprTitle.spriteName = "pt_winning_symbol";
			
			if (DGame.mGameID == "amazonia")
			{
				mSprTitle.SetDimensions(439, 34);
			}
			else if (DGame.mGameID == "cats")
			{
				mSprTitle.SetDimensions(433, 77);
			}
			else if (DGame.mGameID == "neon")
			{
				mSprTitle.SetDimensions(589, 90);
			}
			else if (DGame.mGameID == "treasure")
			{
				mSprTitle.SetDimensions(502, 43);
			}
			else if (DGame.mGameID == "coctail")
			{
				mSprTitle.SetDimensions(565, 63);
			}
			else if (DGame.mGameID == "pastryking")
			{
				mSprTitle.SetDimensions(602, 47);
			}
			else if (DGame.mGameID == "garden")
			{
				mSprTitle.SetDimensions(547, 58);
			}
			else if (DGame.mGameID == "easter")
			{
				mSprTitle.SetDimensions(525, 48);
			}
			else if (DGame.mGameID == "dragon")
			{
				mSprTitle.SetDimensions(611, 47);
			}
			else if (DGame.mGameID == "irish")
			{
				mSprTitle.SetDimensions(464, 56);
			}
			else if (DGame.mGameID == "hansel")
			{
				mSprTitle.SetDimensions(494, 54);
			}
			else if (DGame.mGameID == "spa")
			{
				mSprTitle.SetDimensions(469, 60);
			}
			else
			{
				mSprTitle.SetDimensions(502, 43);
			}
		}
		else
		{
			mSprTitle.spriteName = "pt_winning_lines";
			
			if (DGame.mGameID == "amazonia")
			{
				mSprTitle.SetDimensions(358, 34);
			}
			else if (DGame.mGameID == "cats")
			{
				mSprTitle.SetDimensions(353, 77);
			}
			else if (DGame.mGameID == "neon")
			{
				mSprTitle.SetDimensions(507, 88);
			}
			else if (DGame.mGameID == "treasure")
			{
				mSprTitle.SetDimensions(399, 43);
			}	
			else if (DGame.mGameID == "coctail")
			{
				mSprTitle.SetDimensions(447, 63);
			}
			else if (DGame.mGameID == "pastryking")
			{
				mSprTitle.SetDimensions(491, 48);
			}
			else if (DGame.mGameID == "garden")
			{
				mSprTitle.SetDimensions(442, 58);
			}
			else if (DGame.mGameID == "easter")
			{
				mSprTitle.SetDimensions(421, 48);
			}
			else if (DGame.mGameID == "dragon")
			{
				mSprTitle.SetDimensions(501, 48);
			}
			else if (DGame.mGameID == "irish")
			{
				mSprTitle.SetDimensions(384, 55);
			}
			else if (DGame.mGameID == "hansel")
			{
				mSprTitle.SetDimensions(404, 54);
			}
			else if (DGame.mGameID == "spa")
			{
				mSprTitle.SetDimensions(385, 60);
			}
			else
			{
				mSprTitle.SetDimensions(502, 43);
			}
		}
		
		// Refreshes the payline highlight; this does nothing unless cheats are enabled and page 2
		// is showing.
		ClearPayLineStuffs();
	}
	
	/// <summary>
	/// Showing always resets to page 0 and refreshes the bet-scaled labels before the page state is
	/// applied, so a changed bet is reflected.
	/// </summary>
	public void SetChangesAfterInfoButton(bool aActive)
	{
		this.gameObject.SetActive(aActive);
		
		if (aActive == true)
		{
			mActualPage = 0;
			SetPage0Labels();
			
			SetPagesActives();
		}
	}
	
	/// <summary>
	/// The GameObject name carries the button's numeric code, which the click handlers read back
	/// with int.Parse.
	/// </summary>
	private GameObject CreateGoFromPrefab(GameObject aParent, GameObject aPrefab, string aName)
	{
		GameObject aGameObject = (GameObject)GameObject.Instantiate(aPrefab);
		aGameObject.transform.parent = aParent.transform;
		aGameObject.transform.localPosition = new Vector3(0, 0, 0);
		aGameObject.transform.localScale = new Vector3(1, 1, 1);
		aGameObject.name = aName;
		aGameObject.layer = Layer.GameUI;
		
		return aGameObject;
	}
	
	/// <summary>
	/// With cheats on, this converts the recorded debug choice into state for the next spin. A mega
	/// or cascade value of 0 or more takes priority: it is written to mMegaSymbolOutValue, reset to
	/// -1, and no matrix is forced. Otherwise the tap code picks a symbol index and a count, for
	/// example -3 gives symbol 8 with count 5 outside dragon, and SetMatrix writes it.
	/// </summary>
	public void AfterBackButtonDebugStuff ()
	{
		if (DGame.IsCheatEnabled() == true)
		{
			mMegaSymbolOutValue = -1;
			
			if (mMegaSymbolValue >= 0)
			{
				if (DGame.mGameID == "dragon")
				{
					// Uses the symbol column of the last grid tap. C# keeps the sign of %, so -3 %
					// 10 - 1 is -4 and the -3 code falls through to its own branch. For example,
					// tap 25 with value 3 gives 8 + 3 = 11.
					if (lastTableButtonTapForDebug % 10 - 1 == 4)
					{
						mMegaSymbolOutValue = 8 + mMegaSymbolValue;
					}
					else if (lastTableButtonTapForDebug % 10 - 1 == 5)
					{
						mMegaSymbolOutValue = 16 + mMegaSymbolValue;
					}
					else if (lastTableButtonTapForDebug % 10 - 1 == 6)
					{
						mMegaSymbolOutValue = 24 + mMegaSymbolValue;
					}
					else if (lastTableButtonTapForDebug == -3)
					{
						mMegaSymbolOutValue = 0 + mMegaSymbolValue;
					}
					
					mMegaSymbolValue = -1;
					mTableButtonLabelMegaSymbol.text = "Mega Symbol : " + mMegaSymbolValue;
				}
				else if (DGame.mGameID == "spa")
				{
					// Spa passes the cascade value through unchanged and also advances
					// mSpinNumNext, which the dragon branch does not do.
					mMegaSymbolOutValue = mMegaSymbolValue;
					mMegaSymbolValue = -1;
					mTableButtonLabelMegaSymbol.text = "Cascade : " + mMegaSymbolValue;
					
					LocalServer.mSpinNumNext = LocalServer.mSpinNum + 1;
				}
				
				return;
			}
		
			// A code of -1 means no selection or a selection cleared by ClearTableStuffForDebug,
			// so nothing is forced.
			if (lastTableButtonTapForDebug == -1)
			{
				return;
			}
			
			LocalServer.mSpinNumNext = LocalServer.mSpinNum + 1;
		 
			int lCurSymbolIndex = 0;
			int lCurCount = 0;
	
			// Special codes map to fixed symbol indexes and counts that differ for dragon.
			// Dragon's -4 uses count 22, which SetMatrix treats as "fill the whole grid".
			if (lastTableButtonTapForDebug == -2)
			{
				if (DGame.mGameID == "dragon")
				{
					lCurSymbolIndex = 8;
					lCurCount = 2;
				}
				else
				{
					lCurSymbolIndex = 9;
					lCurCount = 3;
				}
			}
			else if (lastTableButtonTapForDebug == -3)
			{
				if (DGame.mGameID == "dragon")
				{
					lCurSymbolIndex = 7;
					lCurCount = 6;
				}
				else
				{
					lCurSymbolIndex = 8;
					lCurCount = 5;
				}
			}
			else if (lastTableButtonTapForDebug == -4)
			{
				if (DGame.mGameID == "dragon")
				{
					lCurSymbolIndex = 0;
					lCurCount = 22;
				}
				else
				{
					lCurSymbolIndex = 10;
					lCurCount = 3;
				}
			}
			else if (lastTableButtonTapForDebug == -5)
			{
				lCurSymbolIndex = 11;
				lCurCount = 5;
			}
			else if (lastTableButtonTapForDebug == -6)
			{
				lCurSymbolIndex = 12;
				lCurCount = mMultiplierCount;
			}
			else
			{
				// Decodes the cell name: for example, 34 gives symbol 34 % 10 - 1 = 3 and count 34
				// / 10 + 1 = 4, so grid row i stands for a count of i + 2.
				lCurSymbolIndex = lastTableButtonTapForDebug % 10 - 1;
				lCurCount = lastTableButtonTapForDebug / 10 + 1;
			}
			
			if (lCurCount > 0)
			{	
				SetMatrix(lCurSymbolIndex, lCurCount);
			}
		}
	}
	
	/// <summary>
	/// Fills LocalServer.mtxNext, stored row by row (index column + row * columns), with 3 rows by
	/// 5 columns, or 4 by 6 for dragon. Along the chosen payline, the first columns in which the
	/// symbol can be found on the reel get it, until aCount runs out. Later columns get a window
	/// whose payline cell holds a different symbol.
	/// </summary>
	private void SetMatrix(int aSymbol, int aCount)
	{
		// mPayLineValue is one-based, so payline 1 reads entry 0.
		int paylineIndex = mPayLineValue - 1;
		
		int lCurSymbolRow			= 0;
		int lCurSymbolColumn		= 0;
		int[][] lCurPayLines		= LocalServer.GetPayLines();
		
		if (DGame.mGameID == "dragon")
		{
			lCurSymbolRow = 4;
			lCurSymbolColumn = 6;
		}
		else
		{
			lCurSymbolRow = 3;
			lCurSymbolColumn = 5;
		}
		
		// Count 22 comes only from dragon's -4 code and sets every cell to aSymbol without
		// touching the reels.
		if (aCount == 22)
		{
			for (int c = 0; c < lCurSymbolColumn; ++c)
			{
				for (int r = 0; r < lCurSymbolRow; ++r)
				{
					LocalServer.mtxNext[c + r * lCurSymbolColumn] = aSymbol;
				}
			}
			
			return;
		}
		
		for (int colNo = 0; colNo < lCurSymbolColumn; ++colNo)
		{
			bool lFound;
			// lRow is the row the payline passes through in this column.
			int lRow = lCurPayLines[paylineIndex][colNo];
			int[] lCurReel = LocalServer.GetPReel(colNo);
			// Once aCount reaches 0, the search asks for a non-matching symbol instead.
			int[] array = GetSymbolsFromPReel(out lFound, aSymbol, lCurReel, aCount > 0);
			for (int rowNo = 0; rowNo < lCurSymbolRow; ++rowNo)
			{
				// The 7-entry window has the chosen reel position at index 3, so shifting by lRow
				// places it on the payline row. For example, with lRow 1, rows 0, 1 and 2 read
				// entries 2, 3 and 4. This stays in range while lRow and rowNo are between 0 and
				// 3.
				LocalServer.mtxNext[colNo + rowNo * lCurSymbolColumn] = array[3 + rowNo - lRow];
			}
			// Only a column that really received the symbol uses up the count; if the reel lacks
			// it, the next column tries again.
			if (lFound == true)
			{
				--aCount;
			}
		}
	}
	
	/// <summary>
	/// Scans the reel circularly from a random start. With NeedIt true, it stops at the first
	/// position holding aSymbol and sets aFound; with NeedIt false, it stops at the first position
	/// that does not hold it. If a full lap finds nothing, it returns the window at the end
	/// position and aFound stays false.
	/// </summary>
	private int[] GetSymbolsFromPReel(out bool aFound, int aSymbol, int[] aReel, bool NeedIt)
	{
		int startNdx = Random.Range(0, aReel.Length);
		aFound = false;
		for (int t = 0; t < aReel.Length; ++t)
		{
			// Wraps the index back into range at the top of each pass, so the scan can start
			// anywhere on the reel.
			startNdx %= aReel.Length;
			if (aReel[startNdx] == aSymbol)
			{
				if (NeedIt == true)
				{
					aFound = true;
					return GetFrom(aReel, startNdx);
				}
			}
			else if (NeedIt == false)
			{
				return GetFrom(aReel, startNdx);
			}
			++startNdx;
		}
		// After the loop, startNdx can equal aReel.Length; GetFrom subtracts 3 first, so the read
		// stays in bounds for reels of at least 3 entries.
		return GetFrom(aReel, startNdx);
	}
	
	/// <summary>
	/// Returns 7 consecutive reel entries with aNdx at index 3, wrapping at both ends. For example,
	/// on a 10-entry reel with aNdx 1, it returns entries 8, 9, 0, 1, 2, 3, 4.
	/// </summary>
	private int[] GetFrom(int[] aReel, int aNdx)
	{
		int[] aRes = new int[7];
		aNdx -= 3;
		if (aNdx < 0)
		{
			aNdx += aReel.Length;
		}
		for (int t = 0; t < 7; ++t)
		{
			aRes[t] = aReel[aNdx++];
			if (aNdx >= aReel.Length)
			{
				aNdx = 0;
			}
		}
		return aRes;
	}
	
	//-- For Debug --------------------------
	public void OnClickButtonTableElements(GameObject go)
	{
		// Every tap first clears the previous selection, so only one choice is recorded at a time.
		if (DGame.IsCheatEnabled() == true)
		{
			ClearTableStuffForDebug();
		
			int lSpriteIndex = int.Parse(go.name);
			lastTableButtonTapForDebug = lSpriteIndex;
			
			if (lastTableButtonTapForDebug >= 0)
			{
				// Shows the tapped cell with the sprite of its symbol column, which overwrites the
				// row-based sprite set during setup.
				mTableSprites[lSpriteIndex / 10 - 1, lSpriteIndex % 10 - 1].spriteName = spriteWinningSymbolsString[lSpriteIndex % 10 - 1];
				mTableSprites[lSpriteIndex / 10 - 1, lSpriteIndex % 10 - 1].gameObject.SetActive(true);
				mTableButtons[lSpriteIndex / 10 - 1, lSpriteIndex % 10 - 1].normalSprite = spriteWinningSymbolsString[lSpriteIndex % 10 - 1];
				mTableButtons[lSpriteIndex / 10 - 1, lSpriteIndex % 10 - 1].hoverSprite = spriteWinningSymbolsString[lSpriteIndex % 10 - 1];
				mTableButtons[lSpriteIndex / 10 - 1, lSpriteIndex % 10 - 1].pressedSprite = spriteWinningSymbolsString[lSpriteIndex % 10 - 1];
				mTableButtons[lSpriteIndex / 10 - 1, lSpriteIndex % 10 - 1].disabledSprite = spriteWinningSymbolsString[lSpriteIndex % 10 - 1];
			}
			else if (lastTableButtonTapForDebug == -2)
			{
				mTableButtonLabelFree.text = "Free OK";
			}
			else if (lastTableButtonTapForDebug == -3)
			{
				mTableButtonLabelWild.text = "Wild OK";
			}
			else if (lastTableButtonTapForDebug == -4)
			{
				mTableButtonLabelBonus.text = "Bonus OK";
				
				// For dragon on the local server, the Bonus button also starts the bonus game
				// right away, in addition to recording -4.
				if (DGame.IsLocalServer() == true && DGame.mGameID == "dragon")
				{
					DGame.mInstance.StartDelayedBonusGame();
				}
			}
			else if (lastTableButtonTapForDebug == -5)
			{
				mTableButtonLabelProgressiv.text = "Prog J OK";
			}
			else if (lastTableButtonTapForDebug == -6)
			{
				// Advances before displaying, so the first tap shows 4 and the cycle then runs 5,
				// 3, 4.
				++mMultiplierCount;
				if (mMultiplierCount > 5)
				{
					mMultiplierCount = 3;
				}
				
				mTableButtonLabelProgressiv.text = "Multi OK " + mMultiplierCount;
			}
		}
	}
	
	/// <summary>
	/// Not gated by the cheat check itself, but the only button wired to it is created inside the
	/// cheat-only setup.
	/// </summary>
	public void OnClickSetMegaSymbolValue(GameObject go)
	{
		if (DGame.mGameID == "dragon")
		{
			// Dragon cycles -1, 0 to 7, then back to -1.
			++mMegaSymbolValue;
			if (mMegaSymbolValue > 7)
			{
				mMegaSymbolValue = -1;
			}
	
			UILabel myGOLabel = go.GetComponentInChildren<UILabel> ();
			myGOLabel.text = "Mega Symbol : " + mMegaSymbolValue;
		}
		else if (DGame.mGameID == "spa")
		{
			// Spa skips 0 and 1: the cycle is -1, 2 to 10, then back to -1.
			++mMegaSymbolValue;
			if (mMegaSymbolValue < 2)
			{
				mMegaSymbolValue = 2;
			}
			else if (mMegaSymbolValue > 10)
			{
				mMegaSymbolValue = -1;
			}
	
			UILabel myGOLabel = go.GetComponentInChildren<UILabel> ();
			myGOLabel.text = "Cascade : " + mMegaSymbolValue;
		}
	}
	
	public void OnClickPayline(GameObject go)
	{
		int lSpriteIndex	= int.Parse(go.name);
		// Button names are -100 minus the payline number, so "-107" gives 107 - 100 = 7.
		mPayLineValue		= lSpriteIndex * -1 - 100;
		
		ClearPayLineStuffs();
	}
	
	/// <summary>
	/// Runs only with cheats on page 2. It blanks every payline button sprite, then re-applies the
	/// outline to the one whose name decodes to mPayLineValue. The grid sizes must stay equal to
	/// those used when the buttons were created.
	/// </summary>
	private void ClearPayLineStuffs()
	{
		if (DGame.IsCheatEnabled() == true && mActualPage == 2)
		{
			int lCurSymbolRow			= 5;
			int lCurSymbolColumn		= 6;

			if (DGame.mGameID == "dragon")
			{
				lCurSymbolRow			= 8;
				lCurSymbolColumn		= 5;
			}
			else if (DGame.mGameID == "spa")
			{
				lCurSymbolRow			= 5;
				lCurSymbolColumn		= 5;
			}

			for (int i = 0; i < lCurSymbolRow; ++i)
			{
				for (int j = 0; j < lCurSymbolColumn; ++j)
				{
					mTablePayLinesBg[i, j].spriteName = string.Empty;
					// The sprite sits inside the button prefab, so the UIButton is looked up on
					// its own object or an ancestor.
					UIButton lCurBottom = mTablePayLinesBg[i, j].gameObject.GetComponentInParent<UIButton>();
					lCurBottom.normalSprite = string.Empty;
					lCurBottom.hoverSprite = string.Empty;
					lCurBottom.normalSprite = string.Empty;
					lCurBottom.pressedSprite = string.Empty;
					
					if (int.Parse(lCurBottom.name) * -1 - 100 == mPayLineValue)
					{
						mTablePayLinesBg[i, j].spriteName = mPayLineSpriteName;
						lCurBottom.normalSprite = mPayLineSpriteName;
						lCurBottom.hoverSprite = mPayLineSpriteName;
						lCurBottom.normalSprite = mPayLineSpriteName;
						lCurBottom.pressedSprite = mPayLineSpriteName;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides every grid sprite, restores the button captions and clears the recorded tap. The Free
	/// label does not exist for spa, and the Prog J / Multi label exists only for neon and
	/// amazonia, hence the null checks.
	/// </summary>
	private void ClearTableStuffForDebug()
	{
		for (int i = mSymbolsFromI; i < mSymbolsHeight; ++i)
		{		
			for (int j = 0; j < mSymbolsWidth; ++j)
			{
				mTableSprites[i, j].gameObject.SetActive(false);
			}
		}
		
		if (mTableButtonLabelFree != null)
		{
			mTableButtonLabelFree.text = "Free";
		}
		mTableButtonLabelWild.text = "Wild";
		mTableButtonLabelBonus.text = "Bonus";
		if (mTableButtonLabelProgressiv)
		{
			if (DGame.mGameID == "neon")
			{
				mTableButtonLabelProgressiv.text = "Prog J";
			}
			else if (DGame.mGameID == "amazonia")
			{
				mTableButtonLabelProgressiv.text = "Multi";	
			}
		}
		
		lastTableButtonTapForDebug = -1;
	}
	
	/// <summary>
	/// Cheat-only setup that turns the payout cells into tap targets, adds feature buttons to page
	/// 1 and builds the payline selector on page 2. It must run after mPages and mPage0Labels are
	/// filled.
	/// </summary>
	private void SetDebugPluszBonuszBigyok()
	{
		if (DGame.IsCheatEnabled() == true)
		{
			// Both start as "none" so Back does nothing until a choice is made.
			lastTableButtonTapForDebug = -1;
			mMegaSymbolValue = -1;
			
			Color lCurClock = new Color(1, 1, 1);
			if (DGame.mGameID == "pastryking")
			{
				lCurClock = new Color(180f / 255f, 95f / 255f, 130f / 255f);
			}
			else if (DGame.mGameID == "dragon")
			{
				lCurClock = Color.white;
			}
			else if (DGame.mGameID == "irish")
			{
				lCurClock = new Color(39f / 255f, 40f / 255f, 35f / 255f);
			}
			
			// Shared layout values: buttons stack at x = -250 in steps of lSpriteSize (70), and
			// the mega or cascade counter sits at x = -350.
			int lButtonFontSize	= 30;
			int lPageIndex		= 1;
			int lButtonWidth	= 150;
			int lSpriteSize		= 70;
			int lStartingXPos	= -250;

			GameObject lCurPrefabButton = MyTools.GetResource ("Prefabs/SimpleButtonPrefab", typeof(GameObject)) as GameObject;
			
			//--- Symbols tap for debug ---------------
			mTableSprites = new UISprite[mSymbolsHeight, mSymbolsWidth];
			mTableButtons = new UIButton[mSymbolsHeight, mSymbolsWidth];
			for (int i = mSymbolsFromI; i < mSymbolsHeight; ++i)
			{		
				for (int j = 0; j < mSymbolsWidth; ++j)
				{
					GameObject lCurGo = MyTools.FindObjectReq (this.gameObject, (i + 1) + "" + (j + 1));
					
					BoxCollider lCurBoxCollider = lCurGo.GetComponent<BoxCollider>();
					lCurBoxCollider.size = new Vector2(lSpriteSize, lSpriteSize);
					
					// Moves each cell to its label's world position so the 70 by 70 collider
					// covers the payout text.
					lCurGo.transform.position = mPage0Labels[i, j].gameObject.transform.position;
					
					mTableButtons[i, j] = lCurGo.GetComponent<UIButton>();
					
					UISprite lCurSprite = MyTools.FindObjectReq (lCurGo, "Background").GetComponent<UISprite>();
					lCurSprite.atlas = DGame.GetAtlas();
					lCurSprite.spriteName = spriteWinningSymbolsString[i];
					lCurSprite.SetDimensions(lSpriteSize, lSpriteSize);
					
					// Hidden until tapped; OnClickButtonTableElements shows it and
					// ClearTableStuffForDebug hides it again.
					lCurSprite.gameObject.SetActive(false);
					
					mTableSprites[i, j] = lCurSprite;
					
					UIEventListener.Get(lCurGo).onClick += OnClickButtonTableElements;
				}
			}
			

			// Feature buttons are named with their negative codes, which
			// OnClickButtonTableElements reads back. Without dragon's shift, Wild sits at y 70,
			// Free at 0, Bonus at -70 and Prog J or Multi at -140.
			GameObject lSamplePrefab;			
			UILabel lLabel;
			
			//-- Wild --
			lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -3); 

			lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
			lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
			lLabel.fontSize = lButtonFontSize;
			lLabel.color = lCurClock;
			lLabel.text = "Wild";
			mTableButtonLabelWild = lLabel;
			
			lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
			lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0 + lSpriteSize, 0);
			UIEventListener.Get(lSamplePrefab).onClick += OnClickButtonTableElements;
			
			//-- Free --
			if (DGame.mGameID != "spa")
			{
				// Spa gets no Free button, so mTableButtonLabelFree stays null there.
				lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -2); 
	
				lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
				lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
				lLabel.fontSize = lButtonFontSize;
				lLabel.color = lCurClock;
				lLabel.text = "Free";
				mTableButtonLabelFree = lLabel;
				
				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				
				if (DGame.mGameID == "dragon")
				{
					lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0 - lSpriteSize, 0);
				}
				else
				{
					lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0, 0);
				}
				
				UIEventListener.Get(lSamplePrefab).onClick += OnClickButtonTableElements;
			}
			
			//-- Bonus --
			lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -4); 
			
			lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
			lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
			lLabel.fontSize = lButtonFontSize;
			lLabel.color = lCurClock;
			
			// The two branches differ only in height: dragon puts Bonus at -140 because its Free
			// button takes -70.
			if (DGame.mGameID != "dragon")
			{
				lLabel.text = "Bonus";
				mTableButtonLabelBonus = lLabel;
				
				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0 - lSpriteSize, 0);
				UIEventListener.Get(lSamplePrefab).onClick += OnClickButtonTableElements;
			}
			else
			{
				lLabel.text = "Bonus";
				mTableButtonLabelBonus = lLabel;
				
				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0 - lSpriteSize * 2, 0);
				UIEventListener.Get(lSamplePrefab).onClick += OnClickButtonTableElements;
			}
			
			// Both games store their label in mTableButtonLabelProgressiv, which
			// ClearTableStuffForDebug resets per game.
			if (DGame.mGameID == "neon")
			{
				//-- Prog Jackpot--
				lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -5); 
				
				lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
				lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
				lLabel.fontSize = lButtonFontSize;
				lLabel.color = lCurClock;
				lLabel.text = "Prog J";
				mTableButtonLabelProgressiv = lLabel;
				
				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0 - lSpriteSize * 2, 0);
				UIEventListener.Get(lSamplePrefab).onClick += OnClickButtonTableElements;
			}
			else if (DGame.mGameID == "amazonia")
			{
				//-- Multiplier --
				lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -6); 
				
				lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
				lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
				lLabel.fontSize = lButtonFontSize;
				lLabel.color = lCurClock;
				lLabel.text = "Multi";
				mTableButtonLabelProgressiv = lLabel;
				
				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos, 0 - lSpriteSize * 2, 0);
				UIEventListener.Get(lSamplePrefab).onClick += OnClickButtonTableElements;
			}
			
			// Named -9 but wired to OnClickSetMegaSymbolValue, so this code never reaches
			// lastTableButtonTapForDebug.
			if (DGame.mGameID == "dragon")
			{
				lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -9); 
				
				lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
				lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
				lLabel.fontSize = lButtonFontSize;
				lLabel.color = lCurClock;
				lLabel.text = "Mega Symbol : " + mMegaSymbolValue;
				mTableButtonLabelMegaSymbol = lLabel;
				
				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos - 100, 0 - lSpriteSize * 3, 0);
				UIEventListener.Get(lSamplePrefab).onClick += OnClickSetMegaSymbolValue;
			}
			else if (DGame.mGameID == "spa")
			{
				lSamplePrefab = CreateGoFromPrefab(mPages[lPageIndex], lCurPrefabButton, "" + -9); 

				lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
				lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
				lLabel.fontSize = lButtonFontSize;
				lLabel.color = lCurClock;
				lLabel.text = "Cascade : " + mMegaSymbolValue;
				mTableButtonLabelMegaSymbol = lLabel;

				lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lButtonWidth, lSpriteSize);
				lSamplePrefab.transform.localPosition = new Vector3(lStartingXPos - 100, 0 - lSpriteSize * 3, 0);
				UIEventListener.Get(lSamplePrefab).onClick += OnClickSetMegaSymbolValue;
			}
			
			//Paylines	
			UIAtlas lCurAtlas = DGame.GetUIAtlas("Atlas/commonGuiAtlas");
			
			// The outer count runs along x and the inner count along y. The default is 5 by 6 (30
			// paylines), dragon uses 8 by 5 and spa uses 5 by 5.
			int lCurSymbolRow			= 5;
			int lCurSymbolColumn		= 6;
			
			if (DGame.mGameID == "dragon")
			{
				lCurSymbolRow			= 8;
				lCurSymbolColumn		= 5;				
			}
			else if (DGame.mGameID == "spa")
			{
				lCurSymbolRow			= 5;
				lCurSymbolColumn		= 5;
			}

			mTablePayLinesBg = new UISprite[lCurSymbolRow, lCurSymbolColumn];
			UISprite lCurUiSprt = MyTools.FindObjectReq(mPages[2], "pt_lines").GetComponent<UISprite>();
			// Spacing derives from the pt_lines sprite. For example, a width of 500 over 5 gives
			// 108 and a start x of -206; a height of 300 over 6 gives 54 and a start y of 135.
			int lHorizontalDefaultMargin = (int)(lCurUiSprt.width * 1.08f / lCurSymbolRow);
			int lStartingPosX = (-2) * lHorizontalDefaultMargin + 10;
			int lVerticalDefaultMargin = (int)(lCurUiSprt.height * 1.08f / lCurSymbolColumn);
			int lStartingPosY = 2 * lVerticalDefaultMargin + lVerticalDefaultMargin / 2;
			
			if (DGame.mGameID == "cats")
			{
				lStartingPosX = -230;
				lHorizontalDefaultMargin = 114;
				lStartingPosY = 100;
				lVerticalDefaultMargin = 45; 
			}
			else if (DGame.mGameID == "garden")
			{
				lStartingPosY -= 12;
			}
			else if (DGame.mGameID == "dragon")
			{
				lStartingPosX = -360;
				lHorizontalDefaultMargin = 103;
				lStartingPosY = 155;
				lVerticalDefaultMargin = 80; 
			}
			else if (DGame.mGameID == "spa")
			{
				lStartingPosY -= 40;
			}
			
			// Keys run 1, 2, 3 and so on in creation order, giving names -101, -102 and so on, so
			// payline numbers follow column-major order on screen.
			int lPayLinePosKey = 1;
			
			// Defaults to payline 1, so the first button is highlighted when page 2 is first
			// shown.
			mPayLineValue = 1;
			
			for (int i = 0; i < lCurSymbolRow; ++i)
			{		
				for (int j = 0; j < lCurSymbolColumn; ++j)
				{
					lSamplePrefab = CreateGoFromPrefab(mPages[2], lCurPrefabButton, "" + (-100 - lPayLinePosKey));
					
					mTablePayLinesBg[i, j] = lSamplePrefab.GetComponentInChildren<UISprite>();
					mTablePayLinesBg[i, j].atlas = lCurAtlas;
					mTablePayLinesBg[i, j].SetDimensions(lHorizontalDefaultMargin - 10, lVerticalDefaultMargin - 5);

					lLabel = lSamplePrefab.GetComponentInChildren<UILabel>();
					lLabel.bitmapFont = myUIFont.GetComponent<UIFont>();
					lLabel.fontSize = lButtonFontSize;
					lLabel.color = lCurClock;
					lLabel.text = "";
					
					lSamplePrefab.GetComponent<BoxCollider>().size = new Vector2(lHorizontalDefaultMargin - 10, lVerticalDefaultMargin - 5);
					lSamplePrefab.transform.localPosition = new Vector3(lStartingPosX + i * lHorizontalDefaultMargin, lStartingPosY - j * lVerticalDefaultMargin, 0);
					UIEventListener.Get(lSamplePrefab).onClick += OnClickPayline;
					
					++lPayLinePosKey;
				}
			}
		}
	}
}
