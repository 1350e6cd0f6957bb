/*
 * Builds and runs an in-game pay table with three pages that the player steps through with left
 * and right buttons. Start loads the atlas, fonts and colours for the current game, adds the
 * pay-table prefab, and builds all three pages. It then styles the title, background and the three
 * buttons. Last, it hides itself until SetChangesAfterInfoButton(true) shows it again at page 0
 * with payouts scaled by the current bet. When the local server is in use, tapping a table cell or
 * one of four special buttons stores a code in lastTableButtonTapForDebug. Pressing back turns
 * that code into the reel values the local server will use for its next spin.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PayTable : MonoBehaviour
{
    /// <summary>
    /// Static handle to the live pay table, set in SetStartValue and cleared in OnDestroy so other
    /// scripts never keep a destroyed instance.
    /// </summary>
    public static PayTable mInstance = null;
    /// <summary>
    /// Found by name in SetStartValue; OnClickButtonBack moves it back to the origin when the pay
    /// table closes.
    /// </summary>
    public GameObject mBottomGUIRoot;
    private GameObject myUIFont;
    private UIAtlas myAtlas;
    
    private GameObject mPayTableButtonLeft;
    private GameObject mPayTableButtonRight;
    private GameObject mPayTableButtonBack;
    /// <summary>
    /// One root per page, looked up by name once the prefab has been added; SetPagesActives keeps
    /// exactly one of them active.
    /// </summary>
    private GameObject[] mPages;
    private UISprite mSprTitle;
    /// <summary>
    /// Row and column counts per page index, filled in by CreatePage0 and CreatePage1; page 2
    /// leaves its slots at zero.
    /// </summary>
    private int[] mRowNumber = new int[3];
    private int[] mColumnNumber = new int[3];
    /// <summary>
    /// Sized rows minus one by columns (4 by 8) so it can be indexed by the loop row i directly;
    /// row 0 stays empty and only rows 1 to 3 hold payout labels.
    /// </summary>
    private UILabel[,] mPage0Labels;

    /// <summary>
    /// Index of the visible page, 0 to mMaxPageNumber - 1, wrapping around in the left and right
    /// handlers.
    /// </summary>
    private int mActualPage;
    private int mMaxPageNumber;
    private int mWindowWidth;
    private int mWindowHeight;
    /// <summary>
    /// The mSize fields and mXPlus are shared by all page builders. CreatePage1 overwrites
    /// mSizeWinningSymbols and mSizeRowHeight, so after Start they hold page 1 values, while
    /// mSizeGrid keeps the page 0 value.
    /// </summary>
    private int mSizeRowHeight;
    private int mSizeColumnWidth;
    private int mSizeWinningSymbols;
    private int mSizeGrid;
    private int mSizeLineHorizontalWidth;
    private int mSizeLineVerticalHeight;
    private int mSizeCircleMarkerWidth;
    private int mSizeCircleMarkerHeight;
    private int mXPlus;
    private int mYPlus;
    /// <summary>
    /// Vertical shift applied to every page element and the title, derived from the window height
    /// in SetStartValue.
    /// </summary>
    private int mNewGuiYPlus;
    //p0
    private UISprite[,] mTableSprites;
    /// <summary>
    /// Same 4 by 8 layout as mPage0Labels: row 0 is never filled, and OnClickButtonTableElements
    /// decodes a button name back into these indices.
    /// </summary>
    private UIButton[,] mTableButtons;
    private UILabel mTableButtonLabelFree;
    private UILabel mTableButtonLabelWild;
    private UILabel mTableButtonLabelBonus;
    private UILabel mTableButtonLabelProgressiv;
    /// <summary>
    /// -1 means nothing is selected; -2 to -5 are the four special buttons on page 1; two-digit
    /// values are page 0 cells, tens digit row + 1 and units digit column + 1.
    /// </summary>
    public int lastTableButtonTapForDebug;
    /// <summary>
    /// Indices 0 to 7 are the eight regular symbols used as page 0 column headers; indices 8 to 11
    /// are the wild, scatter, bonus and jackpot sprites drawn on page 1.
    /// </summary>
    private string[] spriteWinningSymbolsString ={"symbol_1_0001",
        "symbol_2_0001",
        "symbol_3_0001",
        "symbol_4_0001", 
        "symbol_5_0001",
        "symbol_6_0001",
        "symbol_7_0001",
        "symbol_8_0001", 
        "symbol_wild_0001",
        "symbol_scatter_0001",
        "symbol_bonus_0001",
        "progressive_jackpot_0001"};
    /// <summary>
    /// Default colours; SetStartValue replaces them for each known game id.
    /// </summary>
    private Color myFontColor = new Color(255f / 255f, 250f / 255f, 200f / 255f);
    private Color myFontColor2 = new Color(60f / 255f, 35f / 255f, 0f / 255f);
    
    /// <summary>
    /// Divisor for the window size and the page 2 sprite size; SetControllers picks a framed border
    /// only when it exceeds 1.1.
    /// </summary>
    private float mNewSizeProp;

    void OnDestroy()
    {
        // Releases the static handle so later lookups see null rather than a destroyed component.
        mInstance = null;
    }

    void Start()
    {
        SetStartValue();
    }

    /// <summary>
    /// Order matters here. The prefab must be added before the page roots and controls are found by
    /// name, the pages must be built before SetControllers reads mTableButtons, and the object is
    /// hidden only after everything exists.
    /// </summary>
    public void SetStartValue()
    {
        GetComponent<UIPanel>().depth = 20;
        mInstance = this;
        mBottomGUIRoot = GameObject.Find("BottomGui");

        // Each known game id picks its own GUI atlas and label colours; any other id falls back to
        // the amazonia atlas and keeps the field default colours.
        if (DGame.mGameID == "amazonia")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/amazoniaGuiAtlas");
            myUIFont = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myFontColor = new Color(205f / 255f, 255f / 255f, 0f / 255f);
            myFontColor2 = new Color(0f / 255f, 75f / 255f, 0f / 255f);
        }

        else if (DGame.mGameID == "cats")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/catnipGuiAtlas");
            myUIFont = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myFontColor = new Color(255f / 255f, 250f / 255f, 200f / 255f);
            myFontColor2 = new Color(60f / 255f, 35f / 255f, 0f / 255f);
        }

        else if (DGame.mGameID == "neon")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/neonGuiAtlas");
            myUIFont = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myFontColor = new Color(255f / 255f, 175f / 255f, 3f / 255f);
            myFontColor2 = new Color(200f / 255f, 175f / 255f, 125f / 255f);
        }
        
        else if (DGame.mGameID == "treasure")
        {
            myAtlas = DGame.GetUIAtlas("Atlas/treasureGuiAtlas");
            myUIFont = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
            myFontColor = new Color(200f / 255f, 175f / 255f, 125f / 255f);
            myFontColor2 = new Color(200f / 255f, 175f / 255f, 125f / 255f);
        }

        else
        {
            myAtlas = DGame.GetUIAtlas("Atlas/amazoniaGuiAtlas");
            myUIFont = MyTools.GetResource("Fonts/SkyBoldFont", typeof(GameObject)) as GameObject;
        }
        // GameObject.Find below can only see the pages once this prefab is in the active
        // hierarchy.
        GameObject myGo = MyTools.AddChildPrefab(gameObject, "Prefabs/PayTablePrefab");
        //p0
        mTableSprites = new UISprite[4, 8];
        mTableButtons = new UIButton[4, 8];
        lastTableButtonTapForDebug = -1;
        // The second assignment leaves the value at 1, so the window sizes below equal those
        // reported by BottomGui.
        mNewSizeProp = 1.9f;
        mNewSizeProp = 1f;
        mWindowWidth = (int)(BottomGui.GetWindowWidth() / mNewSizeProp);
        mWindowHeight = (int)(BottomGui.GetWindowHeight() / mNewSizeProp);
        mMaxPageNumber = 3;
        mPages = new GameObject[mMaxPageNumber];
        // Found by global name, so each of these names must be unique among active objects in the
        // scene.
        mPages[0] = GameObject.Find("pt_page0");
        mPages[1] = GameObject.Find("pt_page1");
        mPages[2] = GameObject.Find("pt_page2");

        // A window height of 700 gives -(700 / 14) = -50, so every element is shifted 50 units
        // down.
        mNewGuiYPlus = -(mWindowHeight / 14);

        // DRAW
        CreatePage0();
        // CreatePage1 reads mSizeGrid computed by CreatePage0, so the page builders must run in
        // this order.
        CreatePage1();
        CreatePage2();
        // DRAW
        SetControllers();
        // SetControllers has already shown page 0 through SetPagesActives; hiding the root keeps
        // the whole table invisible until SetChangesAfterInfoButton(true).
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes an empty child on the GameUI layer at the parent's origin with unit scale, so callers
    /// only need to set its position and components.
    /// </summary>
    GameObject CreateGo(GameObject aParent, string aName)
    {
        return new GameObject
        {
            transform =
            {
                parent = aParent.transform,
                localPosition = new Vector3(0, 0, 0),
                localScale = new Vector3(1, 1, 1),
            },
            name = aName,
            layer = Layer.GameUI
        };

    }

    /// <summary>
    /// Same placement rules as CreateGo, but clones a prefab first; the clone keeps the prefab's
    /// components, such as UIButton, BoxCollider, UILabel and UISprite.
    /// </summary>
    GameObject CreateGoFromPrefab(GameObject aParent, GameObject aPrefab, string aName)
    {
        GameObject myGo = Instantiate<GameObject>(aPrefab);
        myGo.transform.parent = aParent.transform;
        myGo.transform.localPosition = new Vector3(0, 0, 0);
        myGo.transform.localScale = new Vector3(1, 1, 1);
        myGo.name = aName;
        myGo.layer = Layer.GameUI;
        return myGo;
    }

    /// <summary>
    /// Sets the circle marker state.
    /// </summary>
    /// <returns><c>true</c>, if marker state was set, <c>false</c> otherwise.</returns>
    /// <param name="i">The index i.</param>
    /// <param name="j">The index j.</param>
    bool CircleMarkerState(int i, int j)
    {
        // Caps j by row: row 0 allows j 0 to 1, row 1 allows 0 to 2, and row 2 allows 0 to 3; any
        // other row returns true for every j.
        if (i == 0 && j > (2 - 1)) return false;
        else if (i == 1 && j > (3 - 1)) return false;
        else if (i == 2 && j > (4 - 1)) return false;
        else return true;
    }

    /// <summary>
    /// Lays out the payout grid: three horizontal rules, eight columns each with a separator and a
    /// symbol header, a row marker per payout row, and 24 tappable label buttons.
    /// </summary>
    void CreatePage0()
    {
        int aPageIndex = 0;
        mRowNumber[aPageIndex] = 5;
        mColumnNumber[aPageIndex] = 8;

        // Sizes come from the window width; for width 1200 the grid is 10, the symbol cell 120,
        // the rule length 1080, the column height 360, the row height 90 and the marker 96 by 25.
        mSizeGrid = mWindowWidth / 120;
        mSizeWinningSymbols = (mWindowWidth / 10);
        mSizeLineHorizontalWidth = mSizeWinningSymbols * 9 + 0;
        mSizeLineVerticalHeight = (int)(mSizeWinningSymbols * 3);
        mSizeRowHeight = mSizeLineVerticalHeight / 4;
        mXPlus = mSizeWinningSymbols / 2;
        mSizeCircleMarkerWidth = (int)(mSizeWinningSymbols * 0.8f);
        mSizeCircleMarkerHeight = (int)(mSizeCircleMarkerWidth / 3.8f);
        #region / DRAW /

        // DRAW [ LINE HORIZONTAL ]
        for (int i = 1; i < mRowNumber[aPageIndex] - 1; i++)
        {
            // Loop i runs from 1 to 3, so three rules are drawn at rows centred on i - 2.
            GameObject myGo = CreateGo(mPages[aPageIndex], "pt_x_line_" + i);
            UISprite mySpr = myGo.AddComponent<UISprite>();
            mySpr.atlas = myAtlas;
            mySpr.spriteName = "pt_x_line";
            mySpr.SetDimensions(mSizeLineHorizontalWidth, mSizeGrid);
            // With width 1200 and a shift of 0, i = 1, 2, 3 give y of -97, -2 and 93; each rule is
            // offset by a quarter grid and spread by half a grid per step.
            myGo.transform.localPosition = new Vector3(0, mSizeRowHeight * (i - 2) - (mSizeGrid / 4) + mSizeGrid / 2 * (i - 2) + mNewGuiYPlus, 0);
        }

        // DRAW [ COLUMN VERTICAL ]
        for (int i = 0; i < mColumnNumber[aPageIndex]; i++)
        {
            // line
            GameObject myGo = CreateGo(mPages[aPageIndex], "pt_y_line_" + i);
            UISprite mySpr = myGo.AddComponent<UISprite>();
            mySpr.atlas = myAtlas;
            mySpr.spriteName = "pt_y_line";
            mySpr.SetDimensions(mSizeGrid, mSizeLineVerticalHeight);
            // Column i sits one symbol cell further right each step, plus a third of a grid per
            // step measured from column 3. With width 1200, column 0 lands at -600 + 60 + 120 - 9
            // = -429.
            myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mXPlus + mSizeWinningSymbols * (i + 1) + mSizeGrid / 3 * (i - 3), 0 + mNewGuiYPlus, 0);
            // Winning symbols
            myGo = CreateGo(mPages[aPageIndex], "winning_symbols_" + i);
            mySpr = myGo.AddComponent<UISprite>();
            mySpr.atlas = DGame.GetAtlas();
            // Header sprites come from DGame's symbol atlas, not the GUI atlas, using the first
            // eight symbol names.
            mySpr.spriteName = spriteWinningSymbolsString[i];
            mySpr.SetDimensions(mSizeWinningSymbols - (mSizeGrid * 2), mSizeWinningSymbols - (mSizeGrid * 2));
            // The header is half a cell right of its separator and 1.3 cells above centre, so with
            // width 1200 column 0 is at x = -369.
            myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mXPlus + mSizeWinningSymbols * (i + 1) + mSizeWinningSymbols / 2 + mSizeGrid / 3 * (i - 3), 0 + mSizeWinningSymbols * 1.3f + mNewGuiYPlus, 0);
        }

        #endregion

        #region / LABELS /
        // Row 0 of this array is left empty, because the label loop below starts at 1.
        mPage0Labels = new UILabel[mRowNumber[aPageIndex] - 1, mColumnNumber[aPageIndex]];
        for (int i = 1; i < mRowNumber[aPageIndex] - 1; i++)
        {
            // CIRCLE MARKERS
            GameObject myCircleMarkerGo = CreateGo(mPages[aPageIndex], "circle_marker_" + i);
            UISprite myCircleMarkerSpr = myCircleMarkerGo.AddComponent<UISprite>();
            myCircleMarkerSpr.atlas = myAtlas;
            // Rows 1, 2 and 3 use the marker sprites pt_dot_3, pt_dot_4 and pt_dot_5.
            myCircleMarkerSpr.spriteName = "pt_dot_" + (i + 2);
            myCircleMarkerSpr.SetDimensions(mSizeCircleMarkerWidth, mSizeCircleMarkerHeight);
            // Row centres step one row height downward from half a row above the shift: with row
            // height 90 they are 45, -45 and -135.
            myCircleMarkerGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mSizeCircleMarkerWidth, mSizeRowHeight * -(i - 1) + mSizeRowHeight / 2 + mNewGuiYPlus, 0);

            // LABELS
            GameObject myGoPrefab = MyTools.GetResource("Prefabs/SimpleButtonPrefab", typeof(GameObject)) as GameObject;
            for (int j = 0; j < mColumnNumber[aPageIndex]; j++)
            {
                // The name encodes the cell for the click handler: row i = 2, column j = 4 becomes
                // "35", which decodes back to [2, 4]; this only works while row + 1 and column + 1
                // are single digits.
                GameObject myGo = CreateGoFromPrefab(mPages[aPageIndex], myGoPrefab, "" + (i + 1) + "" + (j + 1));
                mTableButtons[i, j] = myGo.GetComponent<UIButton>();
                UILabel myLab = myGo.GetComponentInChildren<UILabel>();
                myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
                myLab.fontSize = 28;
                myLab.color = myFontColor;
                myLab.SetDimensions(mSizeWinningSymbols - mSizeGrid * 2, mSizeRowHeight - mSizeGrid);

                int myBet = 1;

                // Column j reads symbol j's payout at index i, scaled by a bet of 1 here;
                // SetPage0Labels redoes this with the real bet each time the table opens.
                float myValue = (LocalServer.mSymbols[j].mPayValues[i]) * myBet;
                // Zero or negative payouts show a dash instead of a number.
                myLab.text = (myValue <= 0) ? "-" : "" + (myValue);
                mPage0Labels[i, j] = myLab;
                UISprite mySpr = myGo.GetComponentInChildren<UISprite>();
                mySpr.atlas = DGame.GetAtlas();
                // The placeholder sprite name is replaced in OnClickButtonTableElements before the
                // sprite is ever shown.
                mySpr.spriteName = spriteWinningSymbolsString[(i)];
                mySpr.SetDimensions(mSizeWinningSymbols - mSizeGrid, mSizeRowHeight - mSizeGrid);
                // Kept hidden so only the label shows, until a cell is selected on the local
                // server.
                mySpr.gameObject.SetActive(false);
                mTableSprites[i, j] = mySpr;

                // The collider matches the cell size so taps register across the whole cell.
                myGo.GetComponent<BoxCollider>().size = new Vector2(mSizeWinningSymbols - mSizeGrid, mSizeRowHeight - mSizeGrid);
                // Same x formula as the headers and same y formula as the row markers, so each
                // button sits under its symbol and beside its row marker.
                myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mXPlus + mSizeWinningSymbols * (j + 1) + mSizeWinningSymbols / 2 + mSizeGrid / 3 * (j - 3), mSizeRowHeight * -(i - 1) + mSizeRowHeight / 2 + mNewGuiYPlus, 0);

                // Every cell sends its clicks to OnClickButtonTableElements, which ignores them
                // unless the local server is in use.
                UIEventListener.Get(myGo).onClick += OnClickButtonTableElements;
            }
        }
        #endregion
    }

    /// <summary>
    /// Sets the page0 labels.
    /// </summary>
    void SetPage0Labels()
    {
        // Walks the same rows 1 to 3 and columns 0 to 7 that CreatePage0 filled; it throws if run
        // before CreatePage0 or without BottomGui.mInstance.
        for (int i = 1; i < mRowNumber[0] - 1; i++)
        {
            for (int j = 0; j < mColumnNumber[0]; j++)
            {
                // The bet is read again for each cell, and every payout is multiplied by it.
                int myBet = BottomGui.mInstance.GetBetValue();
                float myValue = (LocalServer.mSymbols[j].mPayValues[i]) * myBet;
                // The "#,#" format adds group separators, so 2500 shows as 2,500 under a culture
                // that groups with commas.
                mPage0Labels[i, j].text = (myValue <= 0) ? "-" : "" + (myValue).ToString("#,#");
            }
        }
    }

    /// <summary>
    /// Draws the four special symbols in a column on the left, each with a line of text to its
    /// right; on the local server it also adds four buttons that pick a forced special outcome.
    /// </summary>
    void CreatePage1()
    {
        int aPageIndex = 1;
        mRowNumber[aPageIndex] = 2;
        mColumnNumber[aPageIndex] = 2;
        // Sizes now come from the window height: a height of 750 gives symbols of 100 and rows of
        // 114, replacing the page 0 values in the shared fields.
        mSizeWinningSymbols = (int)(mWindowHeight / 7.5f);
        mSizeRowHeight = (int)(mSizeWinningSymbols * 1.14f);
        mSizeColumnWidth = mWindowWidth / 2;
        GameObject myGo = CreateGo(mPages[aPageIndex], "winning_symbols_" + mColumnNumber[0]);
        UISprite mySpr = myGo.AddComponent<UISprite>();
        mySpr.atlas = DGame.GetAtlas();
        // mColumnNumber[0] is 8, so the four sprites use indices 8 to 11 of
        // spriteWinningSymbolsString.
        mySpr.spriteName = spriteWinningSymbolsString[mColumnNumber[0]];
        mySpr.SetDimensions(mSizeWinningSymbols, mSizeWinningSymbols);
        // The four symbols sit at +1.5, +0.5, -0.5 and -1.5 row heights from the shifted centre,
        // two symbol widths left of centre.
        myGo.transform.localPosition = new Vector3(-mSizeWinningSymbols * 2, 0 + (mSizeRowHeight * 1.5f) + mNewGuiYPlus, 0);
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_" + (mColumnNumber[0] + 1));
        mySpr = myGo.AddComponent<UISprite>();
        mySpr.atlas = DGame.GetAtlas();
        mySpr.spriteName = spriteWinningSymbolsString[mColumnNumber[0] + 1];
        mySpr.SetDimensions(mSizeWinningSymbols, mSizeWinningSymbols);
        myGo.transform.localPosition = new Vector3(-mSizeWinningSymbols * 2, 0 + (mSizeRowHeight * 0.5f) + mNewGuiYPlus, 0);
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_" + (mColumnNumber[0] + 2));
        mySpr = myGo.AddComponent<UISprite>();
        mySpr.atlas = DGame.GetAtlas();
        mySpr.spriteName = spriteWinningSymbolsString[mColumnNumber[0] + 2];
        mySpr.SetDimensions(mSizeWinningSymbols, mSizeWinningSymbols);
        myGo.transform.localPosition = new Vector3(-mSizeWinningSymbols * 2, 0 - (mSizeRowHeight * 0.5f) + mNewGuiYPlus, 0);
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_" + (mColumnNumber[0] + 3));
        mySpr = myGo.AddComponent<UISprite>();
        mySpr.atlas = DGame.GetAtlas();
        mySpr.spriteName = spriteWinningSymbolsString[mColumnNumber[0] + 3];
        mySpr.SetDimensions(mSizeWinningSymbols, mSizeWinningSymbols);
        myGo.transform.localPosition = new Vector3(-mSizeWinningSymbols * 2, 0 - (mSizeRowHeight * 1.5f) + mNewGuiYPlus, 0);
        // Each text label is half a window wide, left-aligned, and placed one symbol width left of
        // the right column's centre so it lines up with the symbol in the same row.
        int myLabFontSize = 30;
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_lab_" + (mColumnNumber[aPageIndex]));
        UILabel myLab = myGo.AddComponent<UILabel>();
        myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
        myLab.fontSize = myLabFontSize;
        myLab.color = myFontColor;
        myLab.text = "This is the symbol 'Wild'.";
        myLab.SetDimensions(mSizeColumnWidth, mSizeWinningSymbols);
        myLab.alignment = NGUIText.Alignment.Left;
        myGo.transform.localPosition = new Vector3(mSizeColumnWidth / 2 - mSizeWinningSymbols, 0 + (mSizeRowHeight * 1.5f) + mNewGuiYPlus, 0);
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_lab_" + (mColumnNumber[aPageIndex] + 1));
        myLab = myGo.AddComponent<UILabel>();
        myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
        myLab.fontSize = myLabFontSize;
        myLab.color = myFontColor;
        myLab.text = "This is the symbol 'Free Spin'.";
        myLab.SetDimensions(mSizeColumnWidth, mSizeWinningSymbols);
        myLab.alignment = NGUIText.Alignment.Left;
        myGo.transform.localPosition = new Vector3(mSizeColumnWidth / 2 - mSizeWinningSymbols, 0 + (mSizeRowHeight * 0.5f) + mNewGuiYPlus, 0);
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_lab_" + (mColumnNumber[aPageIndex] + 2));
        myLab = myGo.AddComponent<UILabel>();
        myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
        myLab.fontSize = myLabFontSize;
        myLab.color = myFontColor;
        myLab.text = "This is the symbol 'Bonus Game'.";
        myLab.SetDimensions(mSizeColumnWidth, mSizeWinningSymbols);
        myLab.alignment = NGUIText.Alignment.Left;
        myGo.transform.localPosition = new Vector3(mSizeColumnWidth / 2 - mSizeWinningSymbols, 0 - (mSizeRowHeight * 0.5f) + mNewGuiYPlus, 0);
        myGo = CreateGo(mPages[aPageIndex], "winning_symbols_lab_" + (mColumnNumber[aPageIndex] + 2));
        myLab = myGo.AddComponent<UILabel>();
        myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
        myLab.fontSize = myLabFontSize;
        myLab.color = myFontColor;
        myLab.text = "This is the symbol 'Progressive Jackpot'.";
        myLab.SetDimensions(mSizeColumnWidth, mSizeWinningSymbols);
        myLab.alignment = NGUIText.Alignment.Left;
        myGo.transform.localPosition = new Vector3(mSizeColumnWidth / 2 - mSizeWinningSymbols, 0 - (mSizeRowHeight * 1.5f) + mNewGuiYPlus, 0);

        // The selector buttons exist only when the local server is in use, so the four label
        // fields below stay null otherwise. Every use of them is guarded by the same check.
        if (DGame.IsLocalServer() == true)
        {
            Color myColor = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            GameObject myGoPrefab = MyTools.GetResource("Prefabs/SimpleButtonPrefab", typeof(GameObject)) as GameObject;
            // Negative names are parsed in OnClickButtonTableElements: -3 is Wild, -2 Free, -4
            // Bonus and -5 Prog J. They are laid out top to bottom in that order.
            myGo = CreateGoFromPrefab(mPages[aPageIndex], myGoPrefab, "" + (-3));
            myLab = myGo.GetComponentInChildren<UILabel>();
            myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
            myLab.fontSize = 24;
            myLab.color = myColor;
            myLab.text = "Wild";
            // Kept so the click handler can mark this choice as selected and
            // ClearTableStuffForDebug can reset its text.
            mTableButtonLabelWild = myLab;
            myGo.GetComponent<BoxCollider>().size = new Vector2(mSizeWinningSymbols - mSizeGrid, mSizeRowHeight - mSizeGrid);
            myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mSizeWinningSymbols, 0 + mSizeWinningSymbols * 1.5f + mNewGuiYPlus, 0);
            UIEventListener.Get(myGo).onClick += OnClickButtonTableElements;
            myGo = CreateGoFromPrefab(mPages[aPageIndex], myGoPrefab, "" + (-2));
            myLab = myGo.GetComponentInChildren<UILabel>();
            myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
            myLab.fontSize = 24;
            myLab.color = myColor;
            myLab.text = "Free";
            mTableButtonLabelFree = myLab;
            myGo.GetComponent<BoxCollider>().size = new Vector2(mSizeWinningSymbols - mSizeGrid, mSizeRowHeight - mSizeGrid);
            myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mSizeWinningSymbols, 0 + mSizeWinningSymbols * 0.5f + mNewGuiYPlus, 0);
            UIEventListener.Get(myGo).onClick += OnClickButtonTableElements;
            myGo = CreateGoFromPrefab(mPages[aPageIndex], myGoPrefab, "" + (-4));
            myLab = myGo.GetComponentInChildren<UILabel>();
            myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
            myLab.fontSize = 24;
            myLab.color = myColor;
            myLab.text = "Bonus";
            mTableButtonLabelBonus = myLab;
            myGo.GetComponent<BoxCollider>().size = new Vector2(mSizeWinningSymbols - mSizeGrid, mSizeRowHeight - mSizeGrid);
            myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mSizeWinningSymbols, 0 - mSizeWinningSymbols * 0.5f + mNewGuiYPlus, 0);
            UIEventListener.Get(myGo).onClick += OnClickButtonTableElements;
            myGo = CreateGoFromPrefab(mPages[aPageIndex], myGoPrefab, "" + (-5));
            myLab = myGo.GetComponentInChildren<UILabel>();
            myLab.bitmapFont = myUIFont.GetComponent<UIFont>();
            myLab.fontSize = 24;
            myLab.color = myColor;
            myLab.text = "Prog J";
            mTableButtonLabelProgressiv = myLab;
            myGo.GetComponent<BoxCollider>().size = new Vector2(mSizeWinningSymbols - mSizeGrid, mSizeRowHeight - mSizeGrid);
            myGo.transform.localPosition = new Vector3(-mWindowWidth / 2 + mSizeWinningSymbols, 0 - mSizeWinningSymbols * 1.5f + mNewGuiYPlus, 0);
            UIEventListener.Get(myGo).onClick += OnClickButtonTableElements;
        }
    }

    /// <summary>
    /// Page 2 is one fixed-size image, scaled by mNewSizeProp and shifted down by half the usual
    /// offset.
    /// </summary>
    void CreatePage2()
    {
        int aPageIndex = 2;
        GameObject myGo = CreateGo(mPages[aPageIndex], "pt_lines");
        UISprite mySpr = myGo.AddComponent<UISprite>();
        mySpr.atlas = myAtlas;
        mySpr.spriteName = "pt_lines";
        // At a size factor of 1 the image is 860 by 408; a factor of 2 would halve both.
        mySpr.SetDimensions((int)(860f / mNewSizeProp), (int)(408f / mNewSizeProp));
        myGo.transform.localPosition = new Vector3(0, mNewGuiYPlus / 2, 0);
    }

    /// <summary>
    /// Styles the controls that come with the prefab: background, title, back, left and right. It
    /// needs mTableButtons from CreatePage0, and it needs the title lookup to happen before
    /// SetPagesActives runs.
    /// </summary>
    void SetControllers()
    {
        // DRAW MY SUB CONTROLLERS
        // 0. BACKGROUND TRANSPARENT
        GameObject myBGGo = GameObject.Find("pt_background");
        // The background overhangs the window by 10 units in each direction.
        UISprite myBGSpr = myBGGo.GetComponent<UISprite>();
        myBGSpr.SetDimensions(mWindowWidth + 10, mWindowHeight + 10);
        myBGSpr.atlas = myAtlas;
        myBGSpr.spriteName = "pt_bg";

        // Only for a size factor above 1.1 is the plain background swapped for a per-game framed
        // border sized from the window height.
        if (mNewSizeProp > 1.1f)
        {
            if (DGame.mGameID == "amazonia")
            {
                myBGSpr.spriteName = "border_bg";
                myBGSpr.SetDimensions((int)(mWindowHeight * 1.2f * (1.5443038f)), (int)(mWindowHeight * 1.2f));
            }

            else if (DGame.mGameID == "cats")
            {
                myBGSpr.spriteName = "catnip_border";
                myBGSpr.SetDimensions((int)(mWindowHeight * 1.8f * (1.3933464f)), (int)(mWindowHeight * 1.8f));
            }

            else if (DGame.mGameID == "neon")
            {
                myBGSpr.spriteName = "neon_gulch_border";
                myBGSpr.SetDimensions((int)(mWindowHeight * 1.2f * (1.3067375f)), (int)(mWindowHeight * 1.2f));
            }

            else
            {
                myBGSpr.spriteName = "old-mansion-border";
                myBGSpr.SetDimensions((int)(mWindowHeight * 1.2f * (1.3045187f)), (int)(mWindowHeight * 1.2f));
            }

        }

        //1. TITLE
        mSprTitle = GameObject.Find("pt_title").GetComponent<UISprite>();
        mSprTitle.atlas = myAtlas;
        // The title is shifted by the same amount as the page contents so it stays in place
        // relative to them.
        Vector3 aNewPosition = mSprTitle.gameObject.transform.localPosition;
        aNewPosition.y += mNewGuiYPlus;
        mSprTitle.gameObject.transform.localPosition = aNewPosition;
        SetPagesActives();
        
        //2. BACK BUTTON PAGE (O)
        string myPayTableBG_backString = "pt_back_";

        if (DGame.mGameID == "amazonia")
        {
            myPayTableBG_backString = "pt_back_";
        }
        
        float myBottomGood = mTableButtons[3, 0].gameObject.transform.localPosition.y;
        mPayTableButtonBack = GameObject.Find("pt_buttonBack");
        // Handlers are added with +=, so calling SetControllers twice would make one click run
        // each handler twice.
        UIEventListener.Get(mPayTableButtonBack).onClick += OnClickButtonBack;
        UIButton myButton = mPayTableButtonBack.GetComponent<UIButton>();
        // Normal and hover share the "n" sprite, and pressed uses "h", giving pt_back_n and
        // pt_back_h.
        myButton.normalSprite = myPayTableBG_backString + "n";
        myButton.hoverSprite = myPayTableBG_backString + "n";
        myButton.pressedSprite = myPayTableBG_backString + "h";
        UISprite mySpr = myButton.GetComponentInChildren<UISprite>();
        mySpr.atlas = myAtlas;
        mySpr.spriteName = myPayTableBG_backString + "n";
        if (DGame.mGameID == "neon")
        {
            mySpr.SetDimensions(186, 80);
        }

        UILabel myLbl = myButton.GetComponentInChildren<UILabel>();
        myLbl.bitmapFont = myUIFont.GetComponent<UIFont>();
        myLbl.fontSize = 28;
        myLbl.color = myFontColor2;
        // The back button has no caption except in the cats game.
        myLbl.text = "";
        if (DGame.mGameID == "cats")
        {
            myLbl.text = "BACK";
        }
        //3. LEFT BUTTON PAGE (O)
        mPayTableButtonLeft = GameObject.Find("pt_buttonLeft");
        // The left and right buttons get the same per-state sprite setup as back, with their own
        // sprite names.
        UIEventListener.Get(mPayTableButtonLeft).onClick += OnClickButtonLeft;
        myButton = mPayTableButtonLeft.GetComponent<UIButton>();
        myButton.normalSprite = "pt_left_n";
        myButton.hoverSprite = "pt_left_n";
        myButton.pressedSprite = "pt_left_h";
        
        mySpr = myButton.GetComponentInChildren<UISprite>();
        mySpr.atlas = myAtlas;
        mySpr.spriteName = "pt_left_n";
        if (DGame.mGameID == "neon")
        {
            mySpr.SetDimensions(130, 80);
        }

        //4. RIGHT BUTTON PAGE (O)
        mPayTableButtonRight = GameObject.Find("pt_buttonRight");
        UIEventListener.Get(mPayTableButtonRight).onClick += OnClickButtonRight;
        myButton = mPayTableButtonRight.GetComponent<UIButton>();
        myButton.normalSprite = "pt_right_n";
        myButton.hoverSprite = "pt_right_n";
        myButton.pressedSprite = "pt_right_h";

        mySpr = myButton.GetComponentInChildren<UISprite>();
        mySpr.atlas = myAtlas;
        mySpr.spriteName = "pt_right_n";
        if (DGame.mGameID == "neon")
        {
            mySpr.SetDimensions(130, 80);
        }
    }

    /// <summary>
    /// Shrinks the old page to zero scale over 0.3 s, waits, then grows the new page to full scale
    /// over another 0.3 s; an oldT below 0 skips the shrink step.
    /// </summary>
    IEnumerator SetTablaChange(int oldT, int newT)
    {
        float aTime = 0.3f;

        if (oldT >= 0)
        {
            iTween.ScaleTo(mPages[oldT].gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", aTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
            yield return new WaitForSeconds(aTime);
        }
        // Scaling is local, so the page grows in place within its parent.
        iTween.ScaleTo(mPages[newT].gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", aTime, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
        yield return new WaitForSeconds(aTime);
    }

    /// <summary>
    /// Raises the click button left event.
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickButtonLeft(GameObject go)
    {
        // Moving left from page 0 wraps to the last page, 2.
        if (mActualPage > 0) mActualPage--;
        else mActualPage = mMaxPageNumber - 1;
        SetPagesActives();
    }

    /// <summary>
    /// Raises the click button right event.
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickButtonRight(GameObject go)
    {
        // Moving right from the last page wraps to page 0.
        if (mActualPage < (mMaxPageNumber - 1)) mActualPage++;
        else mActualPage = 0;
        SetPagesActives();
    }

    /// <summary>
    /// Raises the click button back event.
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickButtonBack(GameObject go)
    {
        // Closes the table first, so the forced spin below is prepared whether or not anything was
        // selected.
        SetChangesAfterInfoButton(false);
        mBottomGUIRoot.transform.localPosition = new Vector3(0, 0, 0);
        // With no selection the next spin is left alone.
        if (lastTableButtonTapForDebug == -1) return;
        // The forced reel values apply to the spin after the current one.
        LocalServer.mSpinNumNext = LocalServer.mSpinNum + 1;
        if (lastTableButtonTapForDebug == -2)
        {
            // All 15 entries get random values 0 to 3, since the upper bound is exclusive, and the
            // first three are then set to 9. Nine is the index of the scatter name in
            // spriteWinningSymbolsString.
            for (int i = 0; i < 15; i++) LocalServer.mtxNext[i] = UnityEngine.Random.Range(0, 4);
            for (int i = 0; i < 3; i++)LocalServer.mtxNext[i] = 9;
        }
        else if (lastTableButtonTapForDebug == -3)
        {
            for (int i = 0; i < 15; i++) LocalServer.mtxNext[i] = UnityEngine.Random.Range(0, 4);
            // Wild, bonus and jackpot each fill the first five entries with 8, 10 or 11, matching
            // the positions of their names in spriteWinningSymbolsString.
            for (int i = 0; i < 5; i++) LocalServer.mtxNext[i] = 8;
        }
        else if (lastTableButtonTapForDebug == -4)
        {
            for (int i = 0; i < 15; i++) LocalServer.mtxNext[i] = UnityEngine.Random.Range(0, 4);
            for (int i = 0; i < 5; i++) LocalServer.mtxNext[i] = 10;
        }
        else  if (lastTableButtonTapForDebug == -5)
        {
            for (int i = 0; i < 15; i++) LocalServer.mtxNext[i] = UnityEngine.Random.Range(0, 4);
            for (int i = 0; i < 5; i++) LocalServer.mtxNext[i] = 11;
        }

        else
        {
            // A cell code, tens digit row + 1 and units digit column + 1, is turned into a run
            // starting at entry 5.
            for (int i = 0; i < 15; i++) LocalServer.mtxNext[i] = UnityEngine.Random.Range(0, 4);
            int myStart = 5;
            // The run is tens + 1 entries long, holding the column index. Code 35 writes 4 into
            // entries 5 to 8, and code 48 writes 7 into entries 5 to 9.
            for (int i = myStart; i < (lastTableButtonTapForDebug / 10 + 1) + myStart; i++) LocalServer.mtxNext[i] = (lastTableButtonTapForDebug % 10) - 1;
            // Entries after the run up to entry 9 get (column + 1) % 8. Code 35 puts 5 in entry 9,
            // and code 21 puts 1 in entries 8 and 9 after three 0s.
            for (int i = (lastTableButtonTapForDebug / 10 + 1) + myStart; i < (5) + myStart; i++) LocalServer.mtxNext[i] = (lastTableButtonTapForDebug % 10) % 8;
        }
    }

    /// <summary>
    /// Raises the click button table elements event.
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickButtonTableElements(GameObject go)
    {
        // Taps only count when the local server is in use, which is also the only case where the
        // special-button labels exist.
        if (DGame.IsLocalServer() == true)
        {
            ClearTableStuffForDebug();
            // The button name is the code: "35" becomes 35, and "-3" becomes -3.
            int aValue = int.Parse(go.name);
            lastTableButtonTapForDebug = aValue;
            // LINES
            if (lastTableButtonTapForDebug >= 0)
            {
                // Code 35 decodes to row 2, column 4: that cell's hidden sprite is shown as
                // symbol_5_0001, and all four button state sprites are set to the same symbol.
                mTableSprites[aValue / 10 - 1, aValue % 10 - 1].spriteName = spriteWinningSymbolsString[(aValue % 10) - 1];
                mTableSprites[aValue / 10 - 1, aValue % 10 - 1].gameObject.SetActive(true);
                mTableButtons[aValue / 10 - 1, aValue % 10 - 1].normalSprite = spriteWinningSymbolsString[(aValue % 10) - 1];
                mTableButtons[aValue / 10 - 1, aValue % 10 - 1].hoverSprite = spriteWinningSymbolsString[(aValue % 10) - 1];
                mTableButtons[aValue / 10 - 1, aValue % 10 - 1].pressedSprite = spriteWinningSymbolsString[(aValue % 10) - 1];
                mTableButtons[aValue / 10 - 1, aValue % 10 - 1].disabledSprite = spriteWinningSymbolsString[(aValue % 10) - 1];
            }
            else if (lastTableButtonTapForDebug == -2)
            {
                // Each special choice changes only its own label; ClearTableStuffForDebug has
                // already reset the others.
                mTableButtonLabelFree.text = "Free OK";
            }
            else if (lastTableButtonTapForDebug == -3)
            {
                mTableButtonLabelWild.text = "Wild OK";
            }
            else if (lastTableButtonTapForDebug == -4)
            {
                mTableButtonLabelBonus.text = "Bonus OK";
            }
            else if (lastTableButtonTapForDebug == -5)
            {
                mTableButtonLabelProgressiv.text = "Prog J OK";
            }

        }
    }

    /// <summary>
    /// Clears the table stuff for debug.
    /// </summary>
    void ClearTableStuffForDebug()
    {
        // Hides the overlay sprites in rows 1 to 3, the only filled rows, and restores the four
        // special-button captions.
        for (int j = 1; j < 4; j++)
        {
            for (int i = 0; i < 8; i++)
            {
                mTableSprites[j, i].gameObject.SetActive(false);
            }
        }
        mTableButtonLabelFree.text = "Free";
        mTableButtonLabelWild.text = "Wild";
        mTableButtonLabelBonus.text = "Bonus";
        mTableButtonLabelProgressiv.text = "Prog J";
        // Resets the selection, so pressing back after this leaves the next spin unforced.
        lastTableButtonTapForDebug = -1;
    }

    void SetPagesActives()
    {
        // Exactly one page stays active, matching mActualPage.
        for (int i = 0; i < mMaxPageNumber; i++)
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

        // Pages 0 and 1 share the winning-symbol title, and page 2 gets the winning-lines title.
        // Each game sets a fixed size for each title.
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
            else
            {
                mSprTitle.SetDimensions(439, 34);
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

            else
            {
                mSprTitle.SetDimensions(358, 34);
            }
        }
    }

    /// <summary>
    /// Sets the changes after info button.
    /// </summary>
    /// <param name="aActive">If set to <c>true</c> a active.</param>
    public void SetChangesAfterInfoButton(bool aActive)
    {
        // Showing the table resets it to page 0 and refreshes the payouts for the current bet.
        // Hiding it only deactivates it and keeps the selected code for OnClickButtonBack.
        gameObject.SetActive(aActive);
        if (aActive)
        {
            mActualPage = 0;
            // Labels are refreshed every time the table opens, so a change of bet is shown without
            // rebuilding the grid.
            SetPage0Labels();
            SetPagesActives();
        }
    }
}
