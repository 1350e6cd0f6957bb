using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LiderB_GetWinNetLeaderboards: the same four request fields as
	/// LiderB_GetWinLeaderboards, under a different name passed to the base.
	/// </summary>
	public class LiderB_GetWinNetLeaderboardsCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string FRIENDS_ONLY = "friendsOnly";
		public const string INDEX = "index";
		public const string COUNT = "count";
		public const string PERIOD = "period";

		public LiderB_GetWinNetLeaderboardsCodec () : base("leadb.getWinNetLeaderboards", typeof(Melnomex.Server.API.LiderB_GetWinNetLeaderboards)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LiderB_GetWinNetLeaderboards target = (Melnomex.Server.API.LiderB_GetWinNetLeaderboards) obj;
			// A null from getBoolean or getInt makes these casts throw; FriendsOnly, Index and
			// Count have no default.
			target.FriendsOnly = (bool) json.getBoolean(FRIENDS_ONLY, true);
			target.Index = (int) json.getInt(INDEX, true);
			target.Count = (int) json.getInt(COUNT, true);
			target.Period = json.getString(PERIOD, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LiderB_GetWinNetLeaderboards target = (Melnomex.Server.API.LiderB_GetWinNetLeaderboards) obj;
			json.putBoolean(FRIENDS_ONLY, target.FriendsOnly);
			json.putInt(INDEX, target.Index);
			json.putInt(COUNT, target.Count);
			json.putString(PERIOD, target.Period);
		}

	}
}
