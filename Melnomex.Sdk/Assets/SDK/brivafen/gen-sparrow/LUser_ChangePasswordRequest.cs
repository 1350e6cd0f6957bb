using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	/// <summary>
	/// The codec reads Password as required and writes it without a null check.
	/// </summary>
	public class LUser_ChangePasswordRequest 
	{
		public string Password { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
