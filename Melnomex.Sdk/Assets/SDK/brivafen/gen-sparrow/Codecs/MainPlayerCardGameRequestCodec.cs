using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for MainPlayerCardGameRequest; Uid and Game are both read as required and always
	/// written, unlike the optional Uid and Game of MainPlayerCardCasinoResponse.
	/// </summary>
	public class MainPlayerCardGameRequestCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string UID = "uid";
		public const string GAME = "game";

		public MainPlayerCardGameRequestCodec () : base("getMainPlayerCardGame", typeof(Melnomex.Server.API.MainPlayerCardGameRequest)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.MainPlayerCardGameRequest target = (Melnomex.Server.API.MainPlayerCardGameRequest) obj;
			target.Uid = json.getString(UID, true);
			target.Game = json.getString(GAME, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.MainPlayerCardGameRequest target = (Melnomex.Server.API.MainPlayerCardGameRequest) obj;
			json.putString(UID, target.Uid);
			json.putString(GAME, target.Game);
		}

	}
}
