using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LUser_Created; Uid, Luid and Ltoken are each read with the required flag and each
	/// passed to putString on encode, whether null or not.
	/// </summary>
	public class LUser_CreatedCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string UID = "uid";
		public const string LUID = "luid";
		public const string LTOKEN = "ltoken";

		public LUser_CreatedCodec () : base("luser_created", typeof(Melnomex.Server.API.LUser_Created)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LUser_Created target = (Melnomex.Server.API.LUser_Created) obj;
			target.Uid = json.getString(UID, true);
			target.Luid = json.getString(LUID, true);
			target.Ltoken = json.getString(LTOKEN, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.LUser_Created target = (Melnomex.Server.API.LUser_Created) obj;
			json.putString(UID, target.Uid);
			json.putString(LUID, target.Luid);
			json.putString(LTOKEN, target.Ltoken);
		}

	}
}
