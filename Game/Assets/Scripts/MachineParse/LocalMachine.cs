using UnityEngine;
using System.Collections.Generic;

// The offline 5x3 machine of every game but dragon: the reels stop on the 40-stop strips of
// PhysicalReelModel, the wins are paid from LocalServer's symbol table.
// Strips: JB0 for amazonia (its A_ set is the only one with the multiplier 12, which only amazonia's
// symbol table has), SP for spa and SPMod in spa's free spins (mUseMod; neither has symbol 9),
// EA for easter (by its initials), JB for the other games (it uses only symbols 0..10, which every table has).
public class LocalMachine : LocalMachineBase 
{
  /// <summary>
  /// Reels are columns and mLineCount is rows, so a matrix holds 15 symbols at mtx[row * 5 + reel].
  /// </summary>
  static readonly int mReelCount = 5;
  static readonly int mLineCount = 3;
  PhysicalReelModel mPhysicalReelModel;
  PhysicalReelModel mPhysicalReelModelMod;

  // Spa in free spins: SPMod strips (SPAGame.PrepareFreeSpin / DoneFreeSpin)
  public static bool mUseMod = false;

  // Multipliers of the amazonia multiplier game; [0] is the one won (LocalServer.GetMultiplierArray)
  public static int[] mMultipliers = { 2, 3, 4, 5, 10 };

  static readonly int[][] mJB0 = { PhysicalReelModel.JB0Reel1, PhysicalReelModel.JB0Reel2, PhysicalReelModel.JB0Reel3, PhysicalReelModel.JB0Reel4, PhysicalReelModel.JB0Reel5 };
  static readonly int[][] mJB = { PhysicalReelModel.JBReel1, PhysicalReelModel.JBReel2, PhysicalReelModel.JBReel3, PhysicalReelModel.JBReel4, PhysicalReelModel.JBReel5 };
  static readonly int[][] mEA = { PhysicalReelModel.EAReel1, PhysicalReelModel.EAReel2, PhysicalReelModel.EAReel3, PhysicalReelModel.EAReel4, PhysicalReelModel.EAReel5 };
  static readonly int[][] mSP = { PhysicalReelModel.S_Reel1, PhysicalReelModel.S_Reel2, PhysicalReelModel.S_Reel3, PhysicalReelModel.S_Reel4, PhysicalReelModel.S_Reel5 };
  static readonly int[][] mSPMod = { PhysicalReelModel.S_Reel1_F, PhysicalReelModel.S_Reel2_F, PhysicalReelModel.S_Reel3_F, PhysicalReelModel.S_Reel4_F, PhysicalReelModel.S_Reel5_F };

  // Rows of the lines on reels 1..5 (0 = top). The first rows follow PayLineMan.InitSegments;
  // spa plays the first 25 (its segments leave out 26..30).
  public static int[][] mPayLines =
  {
    new int[5] { 1,1,1,1,1 },
    new int[5] { 0,0,0,0,0 },
    new int[5] { 2,2,2,2,2 },
    new int[5] { 0,1,2,1,0 },
    new int[5] { 2,1,0,1,2 },
    new int[5] { 0,0,1,2,2 },
    new int[5] { 2,2,1,0,0 },
    new int[5] { 1,2,2,2,1 },
    new int[5] { 1,0,0,0,1 },
    new int[5] { 0,1,1,1,0 },
    new int[5] { 2,1,1,1,2 },
    new int[5] { 1,0,1,2,1 },
    new int[5] { 1,2,1,0,1 },
    new int[5] { 1,1,0,1,1 },
    new int[5] { 1,1,2,1,1 },
    new int[5] { 0,1,0,1,0 },
    new int[5] { 2,1,2,1,2 },
    new int[5] { 1,0,1,0,1 },
    new int[5] { 1,2,1,2,1 },
    new int[5] { 0,0,1,0,0 },
    new int[5] { 2,2,1,2,2 },
    new int[5] { 0,2,2,2,0 },
    new int[5] { 2,0,0,0,2 },
    new int[5] { 0,2,0,2,0 },
    new int[5] { 2,0,2,0,2 },
    new int[5] { 0,1,2,2,2 },
    new int[5] { 2,1,0,0,0 },
    new int[5] { 1,0,0,1,2 },
    new int[5] { 1,2,2,1,0 },
    new int[5] { 0,0,2,0,0 }
  };

  static int[][] mSpaPayLines;

  void Awake() 
  {
    // Only spa builds the SPMod model; elsewhere mPhysicalReelModelMod stays null and GetModel
    // ignores mUseMod.
    if (DGame.mGameID == "amazonia")
    {
      mPhysicalReelModel = PhysicalReelModel.Create("JB0");
    }
    else if (DGame.mGameID == "spa")
    {
      mPhysicalReelModel = PhysicalReelModel.Create("SP");
      mPhysicalReelModelMod = PhysicalReelModel.Create("SPMod");
    }
    else if (DGame.mGameID == "easter")
    {
      mPhysicalReelModel = PhysicalReelModel.Create("EA");
    }
    else
    {
      mPhysicalReelModel = PhysicalReelModel.Create("JB");
    }
  }

  public static int[][] GetPayLines()
  {
    if (DGame.mGameID == "spa")
    {
      // Built once on the first spa call. Array.Copy copies the row references, so the 25 rows are
      // shared with mPayLines.
      if (mSpaPayLines == null)
      {
        mSpaPayLines = new int[25][];
        System.Array.Copy(mPayLines, mSpaPayLines, 25);
      }
      return mSpaPayLines;
    }
    return mPayLines;
  }

  PhysicalReelModel GetModel()
  {
    if (mUseMod && mPhysicalReelModelMod != null)
      return mPhysicalReelModelMod;
    return mPhysicalReelModel;
  }

  public override int[] Shuffle(string aGame)
  {
    return GetModel().Shuffle();
  }

  public override List<Wining> EvaluatePayLines(string aGame, int[] aMtx, List<int> aActivePayLines, int aBet, SpinInfo aSpinInfo)
  {
    List<Wining> wins = EvaluateLines(aMtx, aActivePayLines, aBet);
    Wining win;

    // Spa spin: the line wins explode and the column collapses until no line wins (SPAGame.DoCascade)
    CollapseInfo first = null;
    if (aGame == "spa")
    {
      // Cleared on every spa spin, even one without line wins, so an earlier spin's cascade is not
      // played again.
      DGame.mInstance.mCollapseInfo.Clear();
      if (wins.Count > 0)
      {
        float allWin = 0;
        CollapseInfo info = new CollapseInfo();
        info.mMtx = aMtx;
        info.mWining = wins;
        DGame.mInstance.mCollapseInfo.Add(info);
        // Line wins always carry a payline of 0 or more, so Collapse finds tiles to explode while
        // wins remain. The last step's mWining is empty.
        while (info.mWining.Count > 0)
        {
          for (int i = 0; i < info.mWining.Count; i++)
            allWin += info.mWining[i].mWin;
          int[] mtx = Collapse(info.mMtx, info.mWining, info, GetModel());
          info = new CollapseInfo();
          info.mMtx = mtx;
          info.mWining = EvaluateLines(mtx, aActivePayLines, aBet);
          DGame.mInstance.mCollapseInfo.Add(info);
        }
        first = DGame.mInstance.mCollapseInfo[0];
        first.mAllwining = allWin;
        // allWin adds up every cascade step. With bet 10: 2000 gives 1, 4000 gives 2 and 6000
        // gives 3.
        if (allWin >= aBet * 600)
          first.mBigWin = 3;
        else if (allWin >= aBet * 400)
          first.mBigWin = 2;
        else if (allWin >= aBet * 200)
          first.mBigWin = 1;
      }
    }

    // Check scatter in spin
    win = CheckSymbols(aMtx, Symbol.SymbolType.SCATTER, 3);
    if (win != null)
    {
      wins.Add(win);
      if (first != null)
        first.mFreeSpinsWon = win.mSpinwin;
    }

    // Check bonus in spin: two kinds of bonus game (amazonia nut cracker 1 / banana, cats lustre 1 / boxes)
    win = CheckSymbols(aMtx, Symbol.SymbolType.BONUS, 3);
    if (win != null)
    {
      // Random.Range with ints leaves out the maximum, so this is 1 or 2. It is kept static for
      // LocalServer.GetBonusArray.
      LocalMachineBase.mBonusDummy = Random.Range(1, 3);
      win.mBonusType = LocalMachineBase.mBonusDummy;
      wins.Add(win);
      // wins cannot be empty here because the bonus win was just added. wins[0] may be a line win
      // or the scatter.
      wins[0].mBonusType = win.mBonusType;
      if (first != null)
        first.mBonusGame = true;
    }

    // Check jackpot in spin: the jackpot symbol on every reel wins the progressive jackpot
    win = CheckSymbols(aMtx, Symbol.SymbolType.JACKPOT, mReelCount);
    // Five jackpot symbols anywhere are not enough; the five must cover every reel.
    if (win != null && IsOnEveryReel(win.mJackpot))
    {
      // The progressive value replaces the win and is not multiplied by the bet.
      win.mWin = BottomGui.GetmProgressivJackpotValue();
      wins.Add(win);
    }

    // Check multiplier in spin (amazonia)
    win = CheckSymbols(aMtx, Symbol.SymbolType.MULTI, 3);
    if (win != null)
    {
      // Fisher-Yates shuffle in place: j runs over 0..i. The static array stays shuffled into the
      // next spin.
      for (int i = mMultipliers.Length - 1; i > 0; i--)
      {
        int j = Random.Range(0, i + 1);
        int m = mMultipliers[i];
        mMultipliers[i] = mMultipliers[j];
        mMultipliers[j] = m;
      }
      wins.Add(win);
    }

    return wins;
  }

  // Line wins, each line read from the left and from the right; the better one pays.
  List<Wining> EvaluateLines(int[] aMtx, List<int> aActivePayLines, int aBet)
  {
    List<Wining> wins = new List<Wining>();
    for (int i = 0; i < aActivePayLines.Count; i++)
    {
      Symbol[] line = GetSymbolsInPlayLine(aMtx, GetPayLines()[aActivePayLines[i]]);
      Wining win = EvaluatePayLine(line, aBet);
      Wining backWin = EvaluatePayLine(GetSymbolsBackward(line), aBet);
      // Right-to-left pays only if it is strictly more; on a tie the left-to-right win stays.
      // mDirection false tells Collapse to count the reels from the right.
      if (backWin != null && (win == null || backWin.mWin > win.mWin))
      {
        backWin.mDirection = false;
        win = backWin;
      }
      if (win != null)
      {
        win.mPayline = aActivePayLines[i];
        wins.Add(win);
      }
    }
    return wins;
  }

  Wining EvaluatePayLine(Symbol[] aSymbols, int aBet)
  {
    int wild = LocalServer.GetWildIndex();
    int wildMatch = 0;
    while (wildMatch < mReelCount && aSymbols[wildMatch].IsWild())
    {
      wildMatch++;
    }
    if (wildMatch == mReelCount)
    {
      // Whole line of wilds
      float all = GetWining(wild, mReelCount);
      if (all > 0)
        return new Wining(-1, mReelCount, wild, all * aBet);
      return null;
    }
    // The first symbol that is not wild sets the line. Following wilds count as it.
    int targetSymbol = aSymbols[wildMatch].mNdx;
    int match = wildMatch + 1;
    while (match < mReelCount && (aSymbols[match].IsWild() || aSymbols[match].mNdx == targetSymbol))
    {
      match++;
    }
    float win = 0;
    // Two of a kind is the least that pays. GetWining indexes mPayValues[match - 2], so a single
    // symbol would read index -1.
    if (match > 1)
      win = GetWining(targetSymbol, match);
    // Leading wilds may pay more on their own
    float wildWin = 0;
    if (wildMatch > 1)
      wildWin = GetWining(wild, wildMatch);
    // Example W W A A K: A pays for 4 and W pays for 2, and the larger one wins.
    if (wildWin > win)
      return new Wining(-1, wildMatch, wild, wildWin * aBet);
    if (win > 0)
      return new Wining(-1, match, targetSymbol, win * aBet);
    return null;
  }

  float GetWining(int aSymbol, int aMatch)
  {
    // mPayValues[0] is 2 of a kind and [3] is 5 of a kind. The value is per unit bet.
    return LocalServer.mSymbols[aSymbol].mPayValues[aMatch - 2];
  }

  Symbol[] GetSymbolsInPlayLine(int[] aMtx, int[] aPayLine)
  {
    Symbol[] symbols = new Symbol[mReelCount];
    for (int i = 0; i < mReelCount; i++)
    {
      // Example line {0,1,2,1,0} reads indices 0, 6, 12, 8 and 4.
      symbols[i] = LocalServer.mSymbols[aMtx[mReelCount * aPayLine[i] + i]];
    }
    return symbols;
  }

  Symbol[] GetSymbolsBackward(Symbol[] aSymbols)
  {
    // A new array, so the forward line stays unchanged.
    Symbol[] symbols = new Symbol[aSymbols.Length];
    for (int i = 0; i < aSymbols.Length; i++)
    {
      symbols[i] = aSymbols[aSymbols.Length - 1 - i];
    }
    return symbols;
  }

  bool IsOfType(Symbol aSymbol, Symbol.SymbolType aType)
  {
    if (aType == Symbol.SymbolType.SCATTER)
      return aSymbol.IsScatter();
    if (aType == Symbol.SymbolType.BONUS)
      return aSymbol.IsBonus();
    if (aType == Symbol.SymbolType.JACKPOT)
      return aSymbol.IsJackpot();
    // Any type other than scatter, bonus or jackpot is tested as multiplier.
    return aSymbol.IsMulti();
  }

  // Scatter (free spins, one a symbol), bonus, jackpot and multiplier wins: aMin or more of the type anywhere.
  Wining CheckSymbols(int[] aMtx, Symbol.SymbolType aType, int aMin)
  {
    List<int> positionList = new List<int>();
    // The count runs over the whole matrix, not per reel or per line.
    for (int i = 0; i < aMtx.Length; i++)
    {
      if (IsOfType(LocalServer.mSymbols[aMtx[i]], aType))
      {
        positionList.Add(i);
      }
    }
    if (positionList.Count < aMin)
      return null;
    if (aType == Symbol.SymbolType.SCATTER)
      return new Wining(0, positionList, positionList.Count, 0);
    if (aType == Symbol.SymbolType.BONUS)
      return new Wining(1, positionList, 0, 0);
    if (aType == Symbol.SymbolType.JACKPOT)
      return new Wining(2, positionList, 0, 0);
    return new Wining(3, positionList, 0, 0);
  }

  bool IsOnEveryReel(List<int> aPositions)
  {
    for (int reel = 0; reel < mReelCount; reel++)
    {
      bool found = false;
      for (int i = 0; i < aPositions.Count; i++)
      {
        // Row-major layout, so position % 5 is the reel.
        if (aPositions[i] % mReelCount == reel)
          found = true;
      }
      if (!found)
        return false;
    }
    return true;
  }

  // Explodes the tiles of the line wins, lets the rest of each column fall and fills it from above with the
  // next strip symbols (aModel: offline model; null: the online strip stops, TFOServer.GetNextSymbol).
  // Fills aInfo.mReels (per reel: the exploded rows and the new symbols, [0] lands lowest; null if untouched)
  // and returns the next matrix, or null when no line win explodes anything.
  public static int[] Collapse(int[] aMtx, List<Wining> aWinings, CollapseInfo aInfo, PhysicalReelModel aModel)
  {
    bool[] explode = new bool[aMtx.Length];
    bool any = false;
    for (int w = 0; w < aWinings.Count; w++)
    {
      // Scatter, bonus, jackpot and multiplier wins keep payline -1 and explode nothing.
      if (aWinings[w].mPayline < 0)
        continue;
      for (int i = 0; i < aWinings[w].mCount; i++)
      {
        int reel = aWinings[w].mDirection ? i : mReelCount - 1 - i;
        // Tiles shared by several lines are marked once.
        explode[GetPayLines()[aWinings[w].mPayline][reel] * mReelCount + reel] = true;
        any = true;
      }
    }
    if (!any)
      return null;

    int[] ret = new int[aMtx.Length];
    aInfo.mReels = new List<CollapseReelInfo>();
    for (int reel = 0; reel < mReelCount; reel++)
    {
      CollapseReelInfo reelInfo = null;
      // row is the next free row from the bottom. Kept symbols drop into it in their order.
      int row = mLineCount - 1;
      for (int r = mLineCount - 1; r >= 0; r--)
      {
        if (explode[r * mReelCount + reel])
        {
          if (reelInfo == null)
          {
            reelInfo = new CollapseReelInfo();
            reelInfo.mTileExpolode = new List<int>();
            reelInfo.mNewSymbols = new List<int>();
          }
          reelInfo.mTileExpolode.Add(r);
        }
        else
        {
          ret[row * mReelCount + reel] = aMtx[r * mReelCount + reel];
          row--;
        }
      }
      // Filled upward, so mNewSymbols[0] lands lowest and mTileExpolode lists rows bottom first. A
      // reel with nothing exploded leaves row at -1, so its null reelInfo is never touched.
      for (; row >= 0; row--)
      {
        int symbol;
        if (aModel != null)
          symbol = aModel.GetNexSymbol(reel);
        else
          symbol = TFOServer.GetNextSymbol(reel);
        reelInfo.mNewSymbols.Add(symbol);
        ret[row * mReelCount + reel] = symbol;
      }
      aInfo.mReels.Add(reelInfo);
    }
    return ret;
  }

  // Strips of the game (see the top)
  static int[] GetPReel(int aReelNdx)
  {
    if (DGame.mGameID == "amazonia")
      return mJB0[aReelNdx];
    if (DGame.mGameID == "spa")
      return mUseMod ? mSPMod[aReelNdx] : mSP[aReelNdx];
    if (DGame.mGameID == "easter")
      return mEA[aReelNdx];
    return mJB[aReelNdx];
  }

  // The last stop is played only with the progressive jackpot on (as PhysicalReelModel.ReelInfo)
  static int GetPReelLength(int[] aReel)
  {
    if (DGame.mIsProgressiveJackpot == true)
      return aReel.Length;
    return aReel.Length - 1;
  }

  // Symbol at a stop of a strip (spa online: TFOServer lays the server's stops out with it)
  public static int GetSymbol(int aReelNdx, int aPos)
  {
    return GetPReel(aReelNdx)[aPos];
  }

  static int[] mPReelndx;

  // Filler symbols of a rolling reel: the strip passes by
  public static int GetOneRandomSymbol(int aTileNdx, int aReelNdx)
  {
    if (mPReelndx == null)
    {
      mPReelndx = new int[mReelCount];
      for (int i = 0; i < mPReelndx.Length; i++)
      {
        // Start stops are drawn once, each reel at a random stop of the current strips.
        mPReelndx[i] = Random.Range(0, GetPReelLength(GetPReel(i)));
      }
    }
    int[] reel = GetPReel(aReelNdx);
    // Stepped before reading, and it wraps to 0 past the last playable stop.
    mPReelndx[aReelNdx]++;
    if (mPReelndx[aReelNdx] >= GetPReelLength(reel))
    {
      mPReelndx[aReelNdx] = 0;
    }
    return reel[mPReelndx[aReelNdx]];
  }
  
  public static int[] GetPReelCopy(int aReelNdx)
  {
    int[] reel = GetPReel(aReelNdx);
    // A new array the caller may change. The last stop is left out unless the progressive jackpot
    // is on.
    int[] ret = new int[GetPReelLength(reel)];
    for (int i = 0; i < ret.Length; i++)
    {
      ret[i] = reel[i];
    }
    return ret;
  }
}
