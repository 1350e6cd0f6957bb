using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for one entry of Kudos_Winner.Kudos; both Uid and Type are always written.
	/// </summary>
	public class Kudos_WinnerPairCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string UID = "uid";
		public const string TYPE = "type";

		public Kudos_WinnerPairCodec () : base("kudos.winnerPair", typeof(Melnomex.Server.API.Kudos_WinnerPair)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.Kudos_WinnerPair target = (Melnomex.Server.API.Kudos_WinnerPair) obj;
			target.Uid = json.getString(UID, true);
			// If getInt yields null for a missing or null type, the cast to int throws.
			target.Type = (int) json.getInt(TYPE, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.Kudos_WinnerPair target = (Melnomex.Server.API.Kudos_WinnerPair) obj;
			json.putString(UID, target.Uid);
			json.putInt(TYPE, target.Type);
		}

	}
}
