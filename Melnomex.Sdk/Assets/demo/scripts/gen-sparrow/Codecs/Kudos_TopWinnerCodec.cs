using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for Kudos_TopWinner: the fields of Kudos_Winner without the kudos list. Win and
	/// ViewTime are optional; the game name and type are always written.
	/// </summary>
	public class Kudos_TopWinnerCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string GAME_NAME = "gameName";
		public const string GAME_TYPE = "gameType";
		public const string WIN = "win";
		public const string VIEW_TIME = "viewTime";

		public Kudos_TopWinnerCodec () : base("kudos.topWinner", typeof(Melnomex.Server.API.Kudos_TopWinner)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			// RTPBody fields go into the same object before the fields of this type.
			this.factory.decode(json, typeof(Melnomex.Server.API.RTPBody), obj);
			Melnomex.Server.API.Kudos_TopWinner target = (Melnomex.Server.API.Kudos_TopWinner) obj;
			target.GameName = json.getString(GAME_NAME, true);
			target.GameType = json.getString(GAME_TYPE, true);
			target.Win = json.getInt(WIN, false);
			target.ViewTime = json.getInt(VIEW_TIME, false);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			// Encode keeps the same order, with the RTPBody fields first.
			this.factory.encode(obj, typeof(Melnomex.Server.API.RTPBody), json);
			Melnomex.Server.API.Kudos_TopWinner target = (Melnomex.Server.API.Kudos_TopWinner) obj;
			json.putString(GAME_NAME, target.GameName);
			json.putString(GAME_TYPE, target.GameType);
			if (target.Win.HasValue) 
			{
				json.putInt(WIN, target.Win);
			}
			if (target.ViewTime.HasValue) 
			{
				json.putInt(VIEW_TIME, target.ViewTime);
			}
		}

	}
}
