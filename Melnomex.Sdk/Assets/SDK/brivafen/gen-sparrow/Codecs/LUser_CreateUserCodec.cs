using System;
using System.Collections.Generic;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_CreateUser; Username and Password are always written, Props only when it is
	/// set.
	/// </summary>
	public class LUser_CreateUserCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string USERNAME = "username";
		public const string PASSWORD = "password";
		public const string PROPS = "props";

		public LUser_CreateUserCodec () : base("luser_createUser", typeof(Melnomex.Server.API.LUser_CreateUser)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_CreateUser target = (Melnomex.Server.API.LUser_CreateUser) obj;
			target.Username = json.getString(USERNAME, true);
			target.Password = json.getString(PASSWORD, true);
			// An explicit cast: a null value passes through as null, and any value that is not
			// Dictionary<string, object> throws InvalidCastException.
			target.Props = (Dictionary<string, System.Object>) json.get(PROPS, false);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_CreateUser target = (Melnomex.Server.API.LUser_CreateUser) obj;
			json.putString(USERNAME, target.Username);
			json.putString(PASSWORD, target.Password);
			if (target.Props != null)
			{
				json.put(PROPS, target.Props);
			}
		}

	}
}
