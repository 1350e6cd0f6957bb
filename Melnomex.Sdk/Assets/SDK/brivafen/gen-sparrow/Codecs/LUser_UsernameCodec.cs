using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_Username, carrying a single int Status.
	/// </summary>
	public class LUser_UsernameCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string STATUS = "status";

		public LUser_UsernameCodec () : base("luser_username", typeof(Melnomex.Server.API.LUser_Username)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_Username target = (Melnomex.Server.API.LUser_Username) obj;
			// If getInt yields null, the cast to int throws instead of defaulting Status to zero.
			target.Status = (int) json.getInt(STATUS, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_Username target = (Melnomex.Server.API.LUser_Username) obj;
			json.putInt(STATUS, target.Status);
		}

	}
}
