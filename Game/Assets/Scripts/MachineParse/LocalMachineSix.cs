/*
 * Produces the reel matrix for a six-reel, four-row slot machine and scores it. Shuffle fills a
 * row-major matrix of 24 symbol indices. With the physical flag on, it takes them from
 * PhysicalReelModel and an overlay. Otherwise each cell is drawn from the cumulative probability
 * table built in Awake. EvaluatePayLines reads each active payline forwards and backwards, keeps
 * the better line win, then appends scatter, bonus and jackpot results, and advances the round
 * counter that the bonus check depends on. The static members at the end step through fixed reel
 * strips one symbol per call, independent of any spin.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalMachineSix : LocalMachineBase 
{
  /// <summary>
  /// Selects the branch in Awake and Shuffle; because it is true, the probability table is not
  /// built and the physical reel model supplies every matrix.
  /// </summary>
  public static readonly bool mIsPhysicalModel = true;
  static readonly int mReelCount = 6;
  static readonly int mLineCount = 4;
  /// <summary>
  /// Running totals per reel: entry [reel, symbol] is the sum of the mProbs values for symbols 0 to
  /// symbol in that reel's column; it is filled only by InitPTable.
  /// </summary>
  float[,] mPTable;
  string mGameId;
  PhysicalReelModel mPhysicalReelModel;
  /// <summary>
  /// Number of completed EvaluatePayLines calls; CheckBonus reads it before the increment at the
  /// end of each call.
  /// </summary>
  int mRound;

  // Set probability of each symbol in following table
  static readonly float[,] mProbs =
  { 
    { 0.316216f, 0.217841f, 0.336201f, 0.319735f, 0.355262f },
    { 0.225653f, 0.275653f, 0.238767f, 0.227006f, 0.151429f },
    { 0.138314f, 0.108314f, 0.114608f, 0.108963f, 0.121144f },
    { 0.072924f, 0.121299f, 0.096605f, 0.091846f, 0.102114f },
    { 0.101299f, 0.029128f, 0.069004f, 0.065604f, 0.072938f },
    { 0.019128f, 0.121299f, 0.041402f, 0.039363f, 0.043763f },
    { 0.052171f, 0.013043f, 0.027601f, 0.026242f, 0.029175f },
    { 0.013043f, 0.052171f, 0.013801f, 0.013121f, 0.014588f },
    { 0.013043f, 0.013043f, 0.013801f, 0.013121f, 0.014588f },
    { 0.045f, 0.045f, 0.045f, 0.045f, 0.045f },
    { 0.00321f, 0.00321f, 0.00321f, 0.05f, 0.05f }
  };

  public static int[][] mPayLines =
  {
    new int[6] { 1,1,1,1,1,1 },
    new int[6] { 0,0,0,0,0,0 },
    new int[6] { 2,2,2,2,2,2 },
    new int[6] { 2,3,3,3,3,2 },
    new int[6] { 2,0,1,2,3,1 },
    new int[6] { 1,3,2,1,0,2 },
    new int[6] { 0,0,1,1,2,2 },
    new int[6] { 2,2,1,1,0,0 },
    new int[6] { 2,2,0,0,2,2 },
    new int[6] { 0,0,2,2,0,0 },
    new int[6] { 1,2,1,2,1,2 },
    new int[6] { 2,1,2,1,2,0 },
    new int[6] { 0,3,1,1,3,0 },
    new int[6] { 2,0,2,0,2,0 },
    new int[6] { 1,2,0,2,0,1 },
    new int[6] { 1,1,3,3,1,1 },
    new int[6] { 2,3,1,1,3,2 },
    new int[6] { 0,0,3,3,0,0 },
    new int[6] { 1,0,2,0,2,0 },
    new int[6] { 0,2,0,2,0,2 },
    new int[6] { 2,1,0,1,1,2 },
    new int[6] { 1,0,1,0,2,1 },
    new int[6] { 0,3,2,1,0,0 },
    new int[6] { 2,0,3,0,3,1 },
    new int[6] { 0,3,0,3,0,2 },
    new int[6] { 1,0,2,1,0,1 },
    new int[6] { 2,3,1,2,3,1 },
    new int[6] { 0,2,1,0,3,2 },
    new int[6] { 1,0,3,3,0,1 },
    new int[6] { 0,1,2,2,1,0 },
    new int[6] { 1,3,1,1,3,1 },
    new int[6] { 2,1,2,3,2,1 },
    new int[6] { 0,1,3,3,1,0 },
    new int[6] { 2,3,0,0,3,2 },
    new int[6] { 1,2,3,2,1,0 },
    new int[6] { 0,1,2,3,0,1 },
    new int[6] { 1,0,3,2,1,0 },
    new int[6] { 0,0,1,2,3,2 },
    new int[6] { 1,2,3,0,1,2 },
    new int[6] { 2,1,0,3,2,1 }
  };

  /// <summary>
  /// Resets the round counter and prepares one source of random symbols: the physical model,
  /// created with the game key, six reels and four rows, or the probability table.
  /// </summary>
  void Awake() 
  {
    mRound = 0;
    if (mIsPhysicalModel)
    {
      // Physic reel
      mPhysicalReelModel = PhysicalReelModel.Create("gameSix", mReelCount, mLineCount);
    }
    else
    {
      InitPTable();
    }
  }

  /// <summary>
  /// Builds running totals so that GetRandomSymbol can pick a symbol with one uniform draw; mProbs
  /// is read transposed, with symbols as rows and reels as columns. Example for reel 0: entry 0 is
  /// 0.316216 and entry 1 is 0.316216 + 0.225653 = 0.541869.
  /// </summary>
  void InitPTable()
  {
    mPTable = new float[mReelCount, LocalServer.mSymbols.Length];
    for (int i = 0; i < mReelCount; i++) 
    {
      for (int j = 0; j < LocalServer.mSymbols.Length; j++) 
      {
        if (j == 0)
          mPTable[i, j] = mProbs[j, i];
        else
          mPTable[i, j] = mPTable[i, j - 1] + mProbs[j, i];
      }
    }
  }

  /// <summary>
  /// Returns the symbol matrix for one spin, indexed row * 6 + reel, and stores the game id in
  /// mGameId.
  /// </summary>
  public override int[] Shuffle(string aGame)
  {
    mGameId = aGame;
    int[] ret;
    if(mIsPhysicalModel)
    {
      // Physic reel
      ret = mPhysicalReelModel.Shuffle();

      // While free spins remain, the free-spin overlay strip is used, otherwise the base one; the
      // result goes into the shared Server.mOverlayReel, which is read one entry per row below.
      PhysicalReelModel.OverlayType overlayType;
      if (DGame.mInstance.mFreeSpinCount > 0)
        overlayType = PhysicalReelModel.OverlayType.Free;
      else
        overlayType = PhysicalReelModel.OverlayType.Base;
      Server.mOverlayReel = PhysicalReelModel.OverlayShuffle(overlayType);

      // For each of the four rows whose overlay entry is not the blank marker, that symbol
      // replaces reels 1 to 4 of the row and leaves reels 0 and 5 as shuffled. Example: a
      // non-blank entry for row 2 overwrites indices 13, 14, 15 and 16.
      for (int i = 0; i < 4; i++)
      {
        if (Server.mOverlayReel[i] != PhysicalReelModel.BLANK_six)
        {
          for (int j = 0; j < 4; j++)
          {
            ret[i * 6 + 1 + j] = Server.mOverlayReel[i];
          }
        }
      }
    }
    else
    {
      // Each cell is an independent draw from its own reel's running totals.
      ret = new int[mReelCount * mLineCount];
      for (int row = 0; row < mLineCount; row++) 
      {
        for (int reel = 0; reel < mReelCount; reel++)
        {
          ret[row * mReelCount + reel] = GetRandomSymbol(reel);
        }
      }
    }
    return ret;
  }

  /// <summary>
  /// Returns the first symbol whose running total reaches a uniform value from Random.value.
  /// Example on reel 0: 0.4 is above 0.316216 but not above 0.541869, so symbol 1 is returned. A
  /// value above the last total falls through to the last symbol.
  /// </summary>
  int GetRandomSymbol(int aReel)
  {
    float randomValue = Random.value;
    for (int i = 0; i < LocalServer.mSymbols.Length; i++)
    {
      if (randomValue <= mPTable[aReel, i])
      {
        return i;
      }
    }
    return LocalServer.mSymbols.Length - 1;
  }

  /// <summary>
  /// Keeps at most one line win per active payline. If only one direction pays, that win is kept;
  /// if both pay, the larger is kept, and a tie goes to left to right. Right-to-left wins get
  /// mDirection false, and both directions get the payline number here because EvaluatePayLine
  /// leaves it at -1. Scatter, bonus and jackpot wins follow the line wins, in that order.
  /// </summary>
  public override List<Wining> EvaluatePayLines(string aGame, int[] aMtx, List<int> aActivePayLines, int aBet, SpinInfo aSpinInfo)
  {
    List<Wining> wins = new List<Wining>();
    Wining win;
    Wining backWin;

    for (int i = 0; i < aActivePayLines.Count; i++)
    {
      Symbol[] line = GetSymbolsInPlayLine(aMtx, LocalServer.GetPayLines()[aActivePayLines[i]]);
      win = EvaluatePayLine(line, aBet);
      // Reversing the symbols lets the same left-to-right evaluator score the line starting from
      // reel 5.
      Symbol[] backLine = GetSymbolsBackward(line);
      backWin = EvaluatePayLine(backLine, aBet);
      if (win != null && backWin == null) 
      {
        win.mPayline = aActivePayLines[i];
        wins.Add(win);
      }
      else if (win == null && backWin != null)
      {
        backWin.mPayline = aActivePayLines[i];
        backWin.mDirection = false;
        wins.Add(backWin);
      }
      else if (win != null && backWin != null)
      {
        if (win.mWin >= backWin.mWin)
        {
          win.mPayline = aActivePayLines[i];
          wins.Add(win);
        }
        else
        {
          backWin.mPayline = aActivePayLines[i];
          backWin.mDirection = false;
          wins.Add(backWin);
        }
      }
    }

    // Check scatter in spin
    win = CheckScatter(aGame, aMtx);
    if (win != null)
      wins.Add(win);

    // Check bonus in spin
    win = CheckBonus(aGame, aMtx);
    if (win != null)
    {
      wins.Add(win);
      // The bonus type is copied onto the first list entry; when no other win came before it, that
      // entry is the bonus win itself.
      wins[0].mBonusType = win.mBonusType;
    }

    // Check jackpot in spin
    win = CheckJackpot(aGame, aMtx);
    if (win != null)
      wins.Add(win);

    // Incremented after CheckBonus, so the first call checks with 0 and the second with 1.
    mRound++;
    return wins;
  }

  /// <summary>
  /// Walks the run from reel 0 with wilds matching anything. targetSymbol becomes the first
  /// non-wild symbol of the run, and wildMask sets bit k for each wild seen at position k before
  /// the run ends. Example W W A A B: the run stops at 4 with target A and mask 3, so a two-wild
  /// pay is compared with a four-of-A pay. Returns null for a run of one or when nothing pays.
  /// </summary>
  Wining EvaluatePayLine(Symbol[] aSymbols, int aBet)
  {
    int targetSymbol = -1;
    int match = 1;
    float win = 0;
    int wildMask = 0;

    // Evaluate length of symbol match
    for (int reel = 1; reel < mReelCount; ++reel)
    {
      if (aSymbols[reel - 1].IsWild())
      {
        wildMask |= 1 << (reel - 1);
        if (targetSymbol == -1)
        {
          ++match;
          if (!aSymbols[reel].IsWild())
          {
            targetSymbol = aSymbols[reel].mNdx;
          }
        }
        else if (aSymbols[reel].IsWild() || 
          aSymbols[reel].mNdx == targetSymbol)
        {
          ++match;
        }
        else
        {
          break;
        }
      }
      else
      {
        if (targetSymbol == -1)
        {
          targetSymbol = aSymbols[reel - 1].mNdx;
        }
        if (aSymbols[reel].IsWild() || 
          aSymbols[reel - 1].mNdx == aSymbols[reel].mNdx)
        {
          ++match;
        }
        else
        {
          break;
        }
      }
    }
    if (match > 1)
    {
      // A target of -1 means every symbol seen was wild; a full line of six pays as symbol 7.
      if (targetSymbol == -1)
      {
        if (match == mReelCount)
        {
          // Whole line of wilds
          int wildSymbol = 7;
          win = GetWining(wildSymbol, match);
          if (win > 0)
          {
            return new Wining(-1, match, wildSymbol, win * aBet);
          }
        }
        else
        {
          Debug.Log("EvaluatePayLine Error:" + aSymbols[0].mNdx + " " + aSymbols[1].mNdx + " " + aSymbols[2].mNdx + " " + aSymbols[3].mNdx + " " + aSymbols[4].mNdx);
          return null;
        }
      }
      else
      {
        // Leading wilds may pay more on their own
        int wildMatch = 0;
        float wildWin = 0;
        // Only an unbroken wild prefix of 2, 3 or 4 symbols (masks 3, 7, 15) earns a wild-only
        // pay, because pay tables start at two matches.
        if (wildMask == 3)
          wildMatch = 2;
        else if (wildMask == 7)
          wildMatch = 3;
        else if (wildMask == 15)
          wildMatch = 4;
        if (wildMatch > 0)
          wildWin = GetWining(7, wildMatch);
        win = GetWining(targetSymbol, match);
        // The wild-only pay is used only when strictly larger; on a tie, the full run with its
        // target symbol is paid.
        if (wildWin > win)
        {
          if (wildWin > 0)
          {
            return new Wining(-1, wildMatch, 8, wildWin * aBet);
          }
        }
        else if (win > 0)
        {
          return new Wining(-1, match, targetSymbol, win * aBet);
        }
      }
    }
    return null;
  }

  /// <summary>
  /// Returns the multiplier for a run length, which callers multiply by the bet. Pay values start
  /// at two matches, so aMatch 2 reads index 0, and 6 reads index 4, which exists only for symbols
  /// built with a sixth pay value.
  /// </summary>
  float GetWining(int aSymbol, int aMatch)
  {
    return LocalServer.mSymbols[aSymbol].mPayValues[aMatch - 2];
  }

  /// <summary>
  /// Maps a payline's per-reel rows to symbols in the row-major matrix, at index 6 * row + reel.
  /// </summary>
  Symbol[] GetSymbolsInPlayLine(int[] aMtx, int[] aPayLine)
  {
    Symbol[] symbols = new Symbol[mReelCount];
    for (int i = 0; i < mReelCount; i++)
    {
      int index = aMtx[mReelCount * aPayLine[i] + i];
      symbols[i] = LocalServer.mSymbols[index];
    }
    return symbols;
  }

  Symbol[] GetSymbolsBackward(Symbol[] aSymbols)
  {
    Symbol[] symbols = new Symbol[aSymbols.Length];
    for (int i = 0; i < aSymbols.Length; i++)
    {
      symbols[i] = aSymbols[aSymbols.Length - 1 - i];
    }
    return symbols;
  }

  // Get number of scatter symbol
  int GetScatterNum(int[] aMtx)
  {
    int num = 0;
    for (int i = 0; i < aMtx.Length; i++)
    {
      if (LocalServer.mSymbols[aMtx[i]].IsScatter())
      {
        num++;
      }
    }
    return num;
  }

  /// <summary>
  /// Two or more scatters anywhere in the matrix, not only on paylines, award 5 free spins with the
  /// scatter positions and no coin win.
  /// </summary>
  Wining CheckScatter(string aGame, int[] aMtx)
  {
    int num = GetScatterNum(aMtx);
    if (num >= 2)
    {
      List<int> positionList = new List<int>();
      for (int i = 0; i < aMtx.Length; i++)
      {
        if (LocalServer.mSymbols[aMtx[i]].IsScatter())
        {
          positionList.Add(i);
        }
      }
      int free = 5;
      return new Wining(0, positionList, free, 0);
    }
    return null;
  }

  // Get number of bonus symbol
  int GetBonusNum(int[] aMtx)
  {
    int num = 0;
    for (int i = 0; i < aMtx.Length; i++)
    {
      if (LocalServer.mSymbols[aMtx[i]].IsBonus())
      {
        num++;
      }
    }
    return num;
  }

  /// <summary>
  /// Triggers on the round counter, not on bonus symbols. When mRound is 1, 11, 21 and so on (the
  /// 2nd, 12th and 22nd evaluations), it sets the shared bonus value to 7 and returns a bonus win
  /// with no positions and bonus type 7.
  /// </summary>
  Wining CheckBonus(string aGame, int[] aMtx)
  {
    if (mRound % 10 == 1)
    {
      LocalMachineBase.mBonusDummy = 7;
      List<int> positionList = new List<int>();
      return new Wining(1, positionList, 0, 7);
    }
    return null;
  }

  // Get number of jackpot symbol
  int GetJackpotNum(int[] aMtx)
  {
    int num = 0;
    for (int i = 0; i < aMtx.Length; i++)
    {
      if (LocalServer.mSymbols[aMtx[i]].IsJackpot())
      {
        num++;
      }
    }
    return num;
  }

  /// <summary>
  /// Three or more jackpot symbols anywhere give a jackpot-kind win with their positions and 5 free
  /// spins.
  /// </summary>
  Wining CheckJackpot(string aGame, int[] aMtx)
  {
    int num = GetJackpotNum(aMtx);
    if (num >= 3)
    {
      List<int> positionList = new List<int>();
      for (int i = 0; i < aMtx.Length; i++)
      {
        if (LocalServer.mSymbols[aMtx[i]].IsJackpot())
        {
          positionList.Add(i);
        }
      }
      int free = 5;
      return new Wining(2, positionList, free, 0);
    }
    return null;
  }

  /// <summary>
  /// Read positions per reel, shared by every instance and created on the first GetOneRandomSymbol
  /// call.
  /// </summary>
  static int [] mPReelndx;

  /// <summary>
  /// Reel numbers 0 to 4 map to their own strips; any other value, including out-of-range ones,
  /// gets the sixth strip.
  /// </summary>
  static int[] GetPReel(int aNdx)
  {
    switch (aNdx)
    {
    case 0:
      return PhysicalReelModel.ReelSix1;
    case 1:
      return PhysicalReelModel.ReelSix2;
    case 2:
      return PhysicalReelModel.ReelSix3;
    case 3:
      return PhysicalReelModel.ReelSix4;
    case 4:
      return PhysicalReelModel.ReelSix5;
    default:
      return PhysicalReelModel.ReelSix6;
    }
  }
  
  static bool PhysicsModelReady = false;
  
  /// <summary>
  /// Steps through a fixed reel strip. On first use each reel gets a random start position; after
  /// that, every call moves that reel one step and returns the symbol there, wrapping to 0 at the
  /// usable length. Without the progressive jackpot, the strip's last entry is left out. Example:
  /// with usable length 20, position 19 becomes 20, wraps to 0, and entry 0 is returned.
  /// </summary>
  public static int GetOneRandomSymbol(int aTileNdx, int aReelNdx)
  {
    if (!PhysicsModelReady)
    {
      PhysicsModelReady = true;
      mPReelndx = new int[mReelCount];
      for (int i = 0; i < mPReelndx.Length; i++)
      {
        mPReelndx[i] = UnityEngine.Random.Range(0, aReelNdx == 0 || aReelNdx == 5 ? 25 : 20);
      }
    }
    int[] reel = GetPReel(aReelNdx);
    int reelLen;
    if (DGame.mIsProgressiveJackpot == true)
    {
      reelLen = reel.Length;
    }
    else
    {
      reelLen = reel.Length - 1;
    }
    mPReelndx[aReelNdx]++;
    if (mPReelndx[aReelNdx] >= reelLen)
    {
      mPReelndx[aReelNdx] = 0;
    }
    int ret = reel[mPReelndx[aReelNdx]];
    return ret;
  }
  
  /// <summary>
  /// Returns a new array holding the strip's usable entries, dropping the last one unless the
  /// progressive jackpot is on, so changing the result leaves the shared strip untouched.
  /// </summary>
  public static int[] GetPReelCopy(int aReelNdx)
  {
    int[] reel = GetPReel(aReelNdx);
    int reelLen;
    if (DGame.mIsProgressiveJackpot == true)
    {
      reelLen = reel.Length;
    }
    else
    {
      reelLen = reel.Length - 1;
    }
    int[] ret = new int[reelLen];
    for (int i = 0; i < ret.Length; i++)
    {
      ret[i] = reel[i];
    }
    return ret;
  }
}
