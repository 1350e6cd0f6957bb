using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LocalUserAuthInfo. Every field is optional: read without the required flag and
	/// written only when non-null, so a null field comes back as a missing key.
	/// </summary>
	public class LocalUserAuthInfoCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string USERNAME = "username";
		public const string PASSWORD = "password";
		public const string TOKEN = "token";

		public LocalUserAuthInfoCodec () : base("_t_luAuthInfo", typeof(Melnomex.Server.API.LocalUserAuthInfo)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LocalUserAuthInfo target = (Melnomex.Server.API.LocalUserAuthInfo) obj;
			target.Username = json.getString(USERNAME, false);
			target.Password = json.getString(PASSWORD, false);
			target.Token = json.getString(TOKEN, false);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LocalUserAuthInfo target = (Melnomex.Server.API.LocalUserAuthInfo) obj;
			if (target.Username != null)
			{
				json.putString(USERNAME, target.Username);
			}
			if (target.Password != null)
			{
				json.putString(PASSWORD, target.Password);
			}
			if (target.Token != null)
			{
				json.putString(TOKEN, target.Token);
			}
		}

	}
}
