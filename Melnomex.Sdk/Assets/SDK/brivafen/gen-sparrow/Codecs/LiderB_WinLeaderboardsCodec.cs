using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LiderB_WinLeaderboards. Results is mandatory in both directions; CurrentUser and
	/// CurrentUserRank are optional, and Period is optional here though required in
	/// LiderB_WinNetLeaderboards.
	/// </summary>
	public class LiderB_WinLeaderboardsCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string RESULTS = "results";
		public const string PERIOD = "period";
		public const string TYPE = "type";
		public const string COUNT = "count";
		public const string INDEX = "index";
		public const string CURRENT_USER = "currentUser";
		public const string CURRENT_USER_RANK = "currentUserRank";

		public LiderB_WinLeaderboardsCodec () : base("leadb.winLeaderboards", typeof(Melnomex.Server.API.LiderB_WinLeaderboards)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LiderB_WinLeaderboards target = (Melnomex.Server.API.LiderB_WinLeaderboards) obj;
			// A missing key and an explicit null both count as absent and throw before any other
			// field is read.
			if (json.has(RESULTS) && json.get(RESULTS, false) != null)
			{
				target.Results = this.decodeList<Melnomex.Server.API.LeaderboardUser>(json, RESULTS, typeof(Melnomex.Server.API.LeaderboardUser), true);
			} 
			else 
			{
				throw new System.Exception("Missing required value in encoding: LiderB_WinLeaderboards.Results");
			}
			// Read without the required flag and written only when non-null, unlike TYPE, COUNT
			// and INDEX.
			target.Period = json.getString(PERIOD, false);
			target.Type = json.getString(TYPE, true);
			target.Count = (int) json.getInt(COUNT, true);
			target.Index = (int) json.getInt(INDEX, true);
			// Left null when the key is absent or null; otherwise decoded as a nested
			// LeaderboardUser through the factory.
			if (json.has(CURRENT_USER) && json.get(CURRENT_USER, false) != null)
			{
				target.CurrentUser = (Melnomex.Server.API.LeaderboardUser) this.getFactory().decode(json.getChild(CURRENT_USER), typeof(Melnomex.Server.API.LeaderboardUser));
			}
			target.CurrentUserRank = json.getInt(CURRENT_USER_RANK, false);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LiderB_WinLeaderboards target = (Melnomex.Server.API.LiderB_WinLeaderboards) obj;
			// Only null is rejected; an empty list is still passed to json.put.
			if (target.Results != null)
			{
				json.put(RESULTS, this.encodeList<Melnomex.Server.API.LeaderboardUser>(target.Results, typeof(Melnomex.Server.API.LeaderboardUser)));
			} 
			else 
			{
				throw new System.Exception("Property cannot be non-null: LiderB_WinLeaderboards.Results");
			}
			if (target.Period != null)
			{
				json.putString(PERIOD, target.Period);
			}
			json.putString(TYPE, target.Type);
			json.putInt(COUNT, target.Count);
			json.putInt(INDEX, target.Index);
			if (target.CurrentUser != null)
			{
				json.put(CURRENT_USER, this.getFactory().encode(target.CurrentUser, typeof(Melnomex.Server.API.LeaderboardUser)));
			}
			if (target.CurrentUserRank.HasValue) 
			{
				json.putInt(CURRENT_USER_RANK, target.CurrentUserRank);
			}
		}

	}
}
