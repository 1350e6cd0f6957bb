// Stand-in for the casino wrapper host: the wrapper-side settings and init data the game reads and writes.
using System.Collections.Generic;
using Melnomex.Server.API;

// The server the wrapper connects to (DebugStarter passes the popup's value; the Player passes its setting).
public static class WInit
{
	private static string mServer;

	public static void SetServer(string aServer)
	{
		mServer = aServer;
	}

	public static string GetServer()
	{
		return mServer;
	}
}

// Filled by the wrapper from the server's init reply (and by the game's TFOServer/UserData).
public static class DoWInit
{
	public static long mCoins;
	public static List<SKY_MaxBet> mMaxBets = new List<SKY_MaxBet>();
	public static List<SKY_MaxLine> mMaxLines = new List<SKY_MaxLine>();
}
