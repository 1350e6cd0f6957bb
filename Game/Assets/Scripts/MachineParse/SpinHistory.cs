/*
 * Plain data holders for spin state: powerup expiry times, remaining free-spin settings, per-spin
 * counters, symbol definitions with pay tables and type flags, and the results of a collapse
 * round. SpinHistory and SpinInfo each offer Init to zero their fields. SpinInfo.Reset clears the
 * per-spin values but keeps mFixWildCntr.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PuHistory
{
  public string mPowerup;
  public int mTime;
  /// <summary>
  /// Converts an expiry given in milliseconds since 1970 UTC into whole seconds left from now.
  /// There are 10,000 ticks per millisecond, so ticks / 10000 / 1000 gives seconds, truncated
  /// toward zero and negative once expired. Example: an expiry 90.5 seconds ahead gives 90.
  /// </summary>
  public PuHistory(string aPowerup, long aExpires)
  {
    mPowerup = aPowerup;
    // expires is milliseconds since 1970.
    DateTime expDate = new DateTime(aExpires*10000); // convert ms to ticks
    DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0);  // Start date
    expDate = expDate.AddTicks(d.Ticks);
    DateTime now = DateTime.Now;
    now = now.ToUniversalTime();
    TimeSpan ts = expDate.Subtract(now);
    mTime = (int)(ts.Ticks/10000/1000);
  }
}

public class SpinHistory
{
  public List<PuHistory> mPuList = new List<PuHistory>();
  public int mRemainingFsNum;
  public int mRemainingFsBet;
  public int mRemainingFsPaylines;

  public SpinHistory()
  {
  }

  public void Init()
  {
    mRemainingFsNum = 0;
    mRemainingFsBet = 0;
    mRemainingFsPaylines = 0;
    mPuList.Clear();
  }
}


public class SpinInfo 
{
  public int mFixWildCntr;
  public int mScatterSymbolNum;
  public List<string> mPowerupList; // powerup ids
  public Dictionary<string, int> mInfo;
  public int mFsNum;
  public int mFsBet;
  public int mFsWon;

  public SpinInfo()
  {
  }

  public void Init()
  {
    mFixWildCntr = 0;
    mFsNum = -1; // Not initialised
  }

  public void Reset()
  {
    mScatterSymbolNum = 0;
    // The constructor does not create these collections, so they can still be null here.
    if (mPowerupList != null)
      mPowerupList.Clear();
    if (mInfo != null)
      mInfo.Clear();
    mFsNum = 0;
    mFsBet = 0;
    mFsWon = 0;
  }
}

public class Symbol 
{
  /// <summary>
  /// Each value is a single bit, so one symbol can carry several types, and each Is method tests
  /// one bit.
  /// </summary>
  public enum SymbolType { 
    NONE = 0, 
    WILD = 1, 
    SCATTER = 2, 
    MULTI = 4, 
    BONUS = 8,
    JACKPOT = 16
  };

  SymbolType mType;
  public int mNdx;
  public string mName;
  public string mId;
  public string mOtherAnim;
  public string mSpecAnim;
  public float[] mPayValues;
  public bool mHoldLastFrame;

  /// <summary>
  /// Pay values are indexed by match count minus two. The default negative sixth value leaves 4
  /// entries (2 to 5 matches); any non-negative value gives 5 entries (2 to 6 matches).
  /// </summary>
  public Symbol(int aNdx, string aName, SymbolType aType, string aId, string aOtherAnim, string aSpecAnim, float aPayValue2, float aPayValue3, float aPayValue4, float aPayValue5, float aPayValue6 = -1)
  {
    mType = aType;
    mNdx = aNdx;
    mName = aName;
    mId = aId;
    mOtherAnim = aOtherAnim;
    mSpecAnim = aSpecAnim;
    if (aPayValue6 < 0f) {
      mPayValues = new float[4];
    } else {
      mPayValues = new float[5];
    }
    mPayValues[0] = aPayValue2;
    mPayValues[1] = aPayValue3;
    mPayValues[2] = aPayValue4;
    mPayValues[3] = aPayValue5;
    if (mPayValues.Length > 4) {
      mPayValues[4] = aPayValue6;
    }
    mHoldLastFrame = false;
  }

  public bool IsWild()
  {
    if ((mType & SymbolType.WILD) != 0)
      return true;
    else
      return false;     
  }

  public bool IsScatter()
  {
    if ((mType & SymbolType.SCATTER) != 0)
      return true;
    else
      return false;     
  }

  public bool IsMulti()
  {
    if ((mType & SymbolType.MULTI) != 0)
      return true;
    else
      return false;     
  }

  public bool IsBonus()
  {
    if ((mType & SymbolType.BONUS) != 0)
      return true;
    else
      return false;     
  }

  public bool IsJackpot()
  {
    if ((mType & SymbolType.JACKPOT) != 0)
      return true;
    else
      return false;   
  }
}

public class CollapseReelInfo
{
  public List<int> mTileExpolode;
  // new symbol above tile 
  public List<int> mNewSymbols;
}


// Info for one round of game collapsing and win 
public class CollapseInfo
{
  // Reels can have at most 4-rows in this game.
  public List<CollapseReelInfo> mReels;
  public int[] mMtx;
  public List<Wining> mWining;

  public float mAllwining;
  public float mAllPowerupWining;
  public int mFreeSpinsWon;
  public bool mBonusGame;

  public int mBigWin;
}
