using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	public class LeaderboardUser 
	{
		public string Nickname { get; set; }
		public string Uid { get; set; }
		/// <summary>
		/// Totals are long? so values past the int range fit; a null total is left out when
		/// encoding.
		/// </summary>
		public long? Win { get; set; }
		public long? WinNet { get; set; }
		public long? Balance { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
