using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_ChangePasswordRequest; Password is read with the required flag and passed to
	/// putString even when it is null.
	/// </summary>
	public class LUser_ChangePasswordRequestCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string PASSWORD = "password";

		public LUser_ChangePasswordRequestCodec () : base("luser_changePassword", typeof(Melnomex.Server.API.LUser_ChangePasswordRequest)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_ChangePasswordRequest target = (Melnomex.Server.API.LUser_ChangePasswordRequest) obj;
			target.Password = json.getString(PASSWORD, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_ChangePasswordRequest target = (Melnomex.Server.API.LUser_ChangePasswordRequest) obj;
			json.putString(PASSWORD, target.Password);
		}

	}
}
