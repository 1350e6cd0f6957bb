using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_UpdateUser; Username and Password are both read as required, and encode has
	/// no path that skips either key.
	/// </summary>
	public class LUser_UpdateUserCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string USERNAME = "username";
		public const string PASSWORD = "password";

		public LUser_UpdateUserCodec () : base("luser_updateUser", typeof(Melnomex.Server.API.LUser_UpdateUser)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_UpdateUser target = (Melnomex.Server.API.LUser_UpdateUser) obj;
			target.Username = json.getString(USERNAME, true);
			target.Password = json.getString(PASSWORD, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_UpdateUser target = (Melnomex.Server.API.LUser_UpdateUser) obj;
			json.putString(USERNAME, target.Username);
			json.putString(PASSWORD, target.Password);
		}

	}
}
