using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_CheckUsername; Username is read with the required flag and passed to
	/// putString unconditionally, null included.
	/// </summary>
	public class LUser_CheckUsernameCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string USERNAME = "username";

		public LUser_CheckUsernameCodec () : base("luser_checkUsername", typeof(Melnomex.Server.API.LUser_CheckUsername)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_CheckUsername target = (Melnomex.Server.API.LUser_CheckUsername) obj;
			target.Username = json.getString(USERNAME, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_CheckUsername target = (Melnomex.Server.API.LUser_CheckUsername) obj;
			json.putString(USERNAME, target.Username);
		}

	}
}
