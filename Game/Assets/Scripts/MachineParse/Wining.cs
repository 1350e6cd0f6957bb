/*
 * Describes one win from slot evaluation: either a payline win with a symbol, run length and coin
 * value, or a feature win carrying the matrix positions of scatter, bonus, jackpot or multiplier
 * symbols.
 */
using UnityEngine;
using System.Collections.Generic;

public class Wining 
{
  // Payline where wining is occur.
  public int mPayline;
  // Total symbol count of winning matched.
  public int mCount;
  // Symbol index for winning.
  public int mSymbol;
  // From payout table.
  public float mWin;
  // Number of freespins awarded
  public int mSpinwin;
  // PowerUp info
  public List<int> mScatter;
  public List<int> mBonus;
  public List<int> mJackpot;
  public List<int> mMultiplier;
  public string mPowerupId;
  public float mPowerupWin;
  public int mBonusType;
  public float mAllPowerupWon;
  public float mPowerupMultiplier;
  // for display timing delay per line.
  public int mWinClass;
  /// <summary>
  /// True for a left-to-right win; EvaluatePayLines sets it false when the reversed line pays more.
  /// </summary>
  public bool mDirection;

  public Wining(int aPayline, int aCount, int aSymbol, float aWin)
  {
    mPayline = aPayline;
    mCount = aCount;
    mSymbol = aSymbol;
    mWin = aWin;
    mSpinwin = 0;
    mScatter = null;
    mBonus = null;
    mJackpot = null;
    mMultiplier = null;
    mPowerupId = null;
    mPowerupWin = 0f;
    mBonusType = 0;
    mAllPowerupWon = 0f;
    mPowerupMultiplier = 0f;
    mWinClass = 0;
    mDirection = true;
  }

  /// <summary>
  /// Builds a feature win. aScatter 0 stores the positions as scatter, 1 as bonus, 2 as jackpot,
  /// and any other value as multiplier. mCount is the number of positions, and payline and symbol
  /// stay -1 with no coin value.
  /// </summary>
  public Wining(int aScatter, List<int> aPositionList, int aSpinNum, int aBonusType) 
  {
    mPayline = -1;
    mSymbol = -1;
    mWin = 0f;
    mSpinwin = aSpinNum;
    mCount = aPositionList.Count;
    mScatter = null;
    mBonus = null;
    mJackpot = null;
    mMultiplier = null;
    mPowerupId = null;
    mPowerupWin = 0f;
    mAllPowerupWon = 0f;
    mPowerupMultiplier = 0f;
    mWinClass = 0;

    if (aScatter == 0) {
      mScatter = aPositionList;
    } else if (aScatter == 1) {
      mBonus = aPositionList;
    } else if (aScatter == 2) {
      mJackpot = aPositionList;
    } else {
      mMultiplier = aPositionList;
    }
    mBonusType = aBonusType;
    mDirection = true;
  }
}
