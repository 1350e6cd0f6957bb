using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_ChangePasswordResponse; Ltoken is read with the required flag and passed to
	/// putString on encode with no null check.
	/// </summary>
	public class LUser_ChangePasswordResponseCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string LTOKEN = "ltoken";

		public LUser_ChangePasswordResponseCodec () : base("luser_passwordChanged", typeof(Melnomex.Server.API.LUser_ChangePasswordResponse)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_ChangePasswordResponse target = (Melnomex.Server.API.LUser_ChangePasswordResponse) obj;
			target.Ltoken = json.getString(LTOKEN, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_ChangePasswordResponse target = (Melnomex.Server.API.LUser_ChangePasswordResponse) obj;
			json.putString(LTOKEN, target.Ltoken);
		}

	}
}
