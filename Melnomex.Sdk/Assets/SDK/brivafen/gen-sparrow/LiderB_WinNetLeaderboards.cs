using System;
using System.Collections.Generic;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	public class LiderB_WinNetLeaderboards : RTPBody 
	{
		/// <summary>
		/// Required; null makes the codec throw in either direction.
		/// </summary>
		public List<LeaderboardUser> Results { get; set; }
		/// <summary>
		/// Required in this type, but optional in LiderB_WinLeaderboards.
		/// </summary>
		public string Period { get; set; }
		public string Type { get; set; }
		public int Count { get; set; }
		public int Index { get; set; }
		public LeaderboardUser CurrentUser { get; set; }
		public int? CurrentUserRank { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
