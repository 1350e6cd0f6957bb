/*
 * Keeps the player's profile and the level-based bet and line tables in static fields, shared by
 * the whole game. Some setters also update other systems: coins are copied to DoWInit.mCoins, and
 * a level change refreshes BottomGui. SetDefaultValue fills in placeholder data and tables.
 * SetValidBets must run before SetBets, because SetBets reads mValidBets. The Get methods then
 * answer which bets and how many lines a given level unlocks.
 */
using UnityEngine;
using System.Collections.Generic;
using Melnomex.Server.API;

public class BetByLevel
{
	public int mLevel;
	public int mBet;

	public BetByLevel(int aLevel, int aBet)
	{
		mLevel = aLevel;
		mBet = aBet;
	}
}

public class LineByLevel
{
	public int mLevel;
	public int mLine;

	public LineByLevel(int aLevel, int aLine)
	{
		mLevel = aLevel;
		mLine = aLine;
	}
}

public class UserData : MonoBehaviour {
	public static string mUserEmail;
	public static string mUserPassword;
	public static string mUserName;
	public static long mUserCoins;
	public static long mUserXp;
	public static int mUserLevel;

	static int[] mValidBets;
	public static BetByLevel[] mBetByLevel;
	public static LineByLevel[] mLineByLevel;

	public static void SetUserEmail(string aUserEmail) {
		Debug.Log("m>:: " + aUserEmail);
		mUserEmail = aUserEmail;
	}
	public static void SetUserPassword(string aUserPassword) {
		mUserPassword = aUserPassword;
	}
	public static void SetUserName(string aUserName) {
		mUserName = aUserName;
	}
	public static void SetUserCoins(long aUserCoins) {
		mUserCoins = aUserCoins;
		DoWInit.mCoins = mUserCoins;
	}
	public static long GetUserCoins() {
		return mUserCoins;
	}
	public static void SetUserXp(long aUserXp) {
		mUserXp = aUserXp;
	}
	public static void SetUserLevel(int aUserLevel) {
		mUserLevel = aUserLevel;
		BottomGui.SetUserLevelChange();
	}
	public static void SetDefaultValue() {
		mUserName = "Alex Sample";
		mUserCoins = 950000;
		mUserXp = 111;
		mUserLevel = 1;
		// In the editor the level is raised to 10, so every default bet and line entry below is
		// unlocked.
		if (Application.isEditor == true)
		{
			mUserLevel = 10;
		}

		mBetByLevel = new BetByLevel[6];
		mBetByLevel[0] = new BetByLevel(1,1);
		mBetByLevel[1] = new BetByLevel(2,3);
		mBetByLevel[2] = new BetByLevel(3,13);
		mBetByLevel[3] = new BetByLevel(5,25);
		mBetByLevel[4] = new BetByLevel(6,50);
		mBetByLevel[5] = new BetByLevel(7,100);

		mLineByLevel = new LineByLevel[5];
		mLineByLevel[0] = new LineByLevel(1,5);
		mLineByLevel[1] = new LineByLevel(2,6);
		mLineByLevel[2] = new LineByLevel(3,7);
		mLineByLevel[3] = new LineByLevel(5,9);
		mLineByLevel[4] = new LineByLevel(6,40);

		Debug.Log("> > > DEFAULT USER DATA");
	}

	public static void SetValidBets(int[] aValidBets)
	{
		mValidBets = new int[aValidBets.Length];
		for (int i = 0; i < aValidBets.Length; i++) {
			mValidBets[i] = aValidBets[i];
		}
	}

	/// <summary>
	/// Requires mValidBets from SetValidBets. Only the leading valid bets below the first server
	/// bet are counted, since the loop stops at the first one that is not lower. These get negative
	/// levels (i - missingCount), so every level of zero or more unlocks them. Example: valid bets
	/// {1,2,5,10} and first server bet 5 give missingCount 2, so the entries are (-2,1), (-1,2),
	/// then the server rows.
	/// </summary>
	public static void SetBets(List<SKY_MaxBet> aBets)
	{
		int missingCount = 0;
		for (int i = 0; i < mValidBets.Length; i++) {
			if (mValidBets[i] < aBets[0].Bet) {
				missingCount++;
			}else {
				break;
			}
		}
		mBetByLevel = new BetByLevel[aBets.Count + missingCount];
		for (int i = 0; i < missingCount; i++) {
			mBetByLevel[i] = new BetByLevel(i - missingCount,mValidBets[i]);
		}
		for (int i = 0; i < aBets.Count; i++) {
			mBetByLevel[missingCount + i] = new BetByLevel(aBets[i].Level,aBets[i].Bet);
		}
	}

	public static void SetLines(List<SKY_MaxLine> aLines)
	{
		mLineByLevel = new LineByLevel[aLines.Count];
		for (int i = 0; i < aLines.Count; i++) {
			mLineByLevel[i] = new LineByLevel(aLines[i].Level,aLines[i].Line);
		}

	}

	/// <summary>
	/// Returns every bet whose level is at or below aLevel, in table order. With the default table,
	/// level 4 gives {1,3,13}. With no table, it falls back to a single bet of 2.
	/// </summary>
	public static List<int> GetBetPerLinesForLevel(int aLevel) {
		List<int> vResult = new List<int>();
		if (mBetByLevel == null) {
			vResult.Add(2);
			return vResult;
		}
		for (int j = 0; j < mBetByLevel.Length; j++) {
			if (mBetByLevel[j].mLevel <= aLevel) {
				vResult.Add(mBetByLevel[j].mBet);
			}
		}
	
		return vResult;
	}

	/// <summary>
	/// Returns the largest line count among entries at or below aLevel, or 0 if none qualify. With
	/// the default table, level 4 takes levels 1, 2 and 3 and returns 7.
	/// </summary>
	public static int GetLinesForLevel(int aLevel) {
		if (mLineByLevel == null) {
			return 2;
		}
		int vResult = 0;
		for (int j = 0; j < mLineByLevel.Length; j++) {
			if ((mLineByLevel[j].mLevel <= aLevel)
				&& (vResult < mLineByLevel[j].mLine)) {
				vResult = mLineByLevel[j].mLine;
			}
		}
		return vResult;
	}

#region Powerups
	/// <summary>
	/// Updates only the first boost whose id matches, then redraws the bottom bar if it exists. An
	/// unknown id or a null boost list changes nothing.
	/// </summary>
	public static void SetPowerupCount (string aPowerup, long aCount)
	{
		if (DGame.mBoostInfo != null) {
			for (int ndx = 0; ndx < DGame.mBoostInfo.Count; ++ndx) {
				if (DGame.mBoostInfo [ndx].mId == aPowerup) {
					DGame.mBoostInfo [ndx].mCount = aCount;
					if (BottomGui.mInstance != null)
						BottomGui.mInstance.SetBoostSpot ();
					break;
				}
			}
		}
	}
#endregion
}
