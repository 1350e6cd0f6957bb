using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_LoginResponse; the single Token field is read with the required flag and
	/// always written back.
	/// </summary>
	public class LUser_LoginResponseCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string TOKEN = "token";

		public LUser_LoginResponseCodec () : base("luserAuth", typeof(Melnomex.Server.API.LUser_LoginResponse)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_LoginResponse target = (Melnomex.Server.API.LUser_LoginResponse) obj;
			target.Token = json.getString(TOKEN, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_LoginResponse target = (Melnomex.Server.API.LUser_LoginResponse) obj;
			json.putString(TOKEN, target.Token);
		}

	}
}
