using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LeaderboardUser. Only Nickname is required; Uid and the three totals are optional
	/// in both directions.
	/// </summary>
	public class LeaderboardUserCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string NICKNAME = "nickname";
		public const string UID = "uid";
		public const string WIN = "win";
		public const string WIN_NET = "win_net";
		public const string BALANCE = "balance";

		public LeaderboardUserCodec () : base("leaderboardUser", typeof(Melnomex.Server.API.LeaderboardUser)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LeaderboardUser target = (Melnomex.Server.API.LeaderboardUser) obj;
			target.Nickname = json.getString(NICKNAME, true);
			target.Uid = json.getString(UID, false);
			// Win, WinNet and Balance are 64-bit and read with getLong; reading them with getInt
			// would narrow the range.
			target.Win = json.getLong(WIN, false);
			target.WinNet = json.getLong(WIN_NET, false);
			target.Balance = json.getLong(BALANCE, false);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LeaderboardUser target = (Melnomex.Server.API.LeaderboardUser) obj;
			json.putString(NICKNAME, target.Nickname);
			// Uid and the three totals are left out of the JSON when null, mirroring the optional
			// reads in decode.
			if (target.Uid != null)
			{
				json.putString(UID, target.Uid);
			}
			if (target.Win.HasValue) 
			{
				json.putLong(WIN, target.Win);
			}
			if (target.WinNet.HasValue) 
			{
				json.putLong(WIN_NET, target.WinNet);
			}
			if (target.Balance.HasValue) 
			{
				json.putLong(BALANCE, target.Balance);
			}
		}

	}
}
