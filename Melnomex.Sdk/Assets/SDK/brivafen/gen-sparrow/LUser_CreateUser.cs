using System.Collections.Generic;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	public class LUser_CreateUser 
	{
		public string Username { get; set; }
		public string Password { get; set; }
		/// <summary>
		/// Optional; encode omits the key when null, and decode casts the raw value without
		/// converting it.
		/// </summary>
		public Dictionary<string,object> Props { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
