using System.Collections.Generic;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	/// <summary>
	/// Kudos stays null when the JSON has no kudos list; a null Win or ViewTime is left out on
	/// encode.
	/// </summary>
	public class Kudos_Winner : RTPBody 
	{
		public List<Kudos_WinnerPair> Kudos { get; set; }
		public string GameName { get; set; }
		public string GameType { get; set; }
		public int? Win { get; set; }
		public int? ViewTime { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
