using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	public class LiderB_GetWinLeaderboards : RTPBody 
	{
		/// <summary>
		/// All fields are required; FriendsOnly, Index and Count are cast from nullable reads and
		/// throw when null.
		/// </summary>
		public bool FriendsOnly { get; set; }
		public int Index { get; set; }
		public int Count { get; set; }
		public string Period { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
