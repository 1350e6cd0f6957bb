using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for MainPlayerCardCasinoRequest; only Uid is mapped, read as required and always
	/// passed to putString.
	/// </summary>
	public class MainPlayerCardCasinoRequestCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string UID = "uid";

		public MainPlayerCardCasinoRequestCodec () : base("getMainPlayerCardCasino", typeof(Melnomex.Server.API.MainPlayerCardCasinoRequest)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.MainPlayerCardCasinoRequest target = (Melnomex.Server.API.MainPlayerCardCasinoRequest) obj;
			target.Uid = json.getString(UID, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.MainPlayerCardCasinoRequest target = (Melnomex.Server.API.MainPlayerCardCasinoRequest) obj;
			json.putString(UID, target.Uid);
		}

	}
}
