using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_Login. Only Username and Password are mapped; encode writes both without
	/// null checks, and the cast throws if obj is another type.
	/// </summary>
	public class LUser_LoginCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string USERNAME = "username";
		public const string PASSWORD = "password";

		public LUser_LoginCodec () : base("_d_loginLuser", typeof(Melnomex.Server.API.LUser_Login)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_Login target = (Melnomex.Server.API.LUser_Login) obj;
			target.Username = json.getString(USERNAME, true);
			target.Password = json.getString(PASSWORD, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_Login target = (Melnomex.Server.API.LUser_Login) obj;
			json.putString(USERNAME, target.Username);
			json.putString(PASSWORD, target.Password);
		}

	}
}
