using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Maps Kudos_Winner to and from JSON. GameName and GameType are always written; Kudos, Win and
	/// ViewTime only when they hold a value.
	/// </summary>
	public class Kudos_WinnerCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string GAME_NAME = "gameName";
		public const string GAME_TYPE = "gameType";
		public const string KUDOS = "kudos";
		public const string WIN = "win";
		public const string VIEW_TIME = "viewTime";

		public Kudos_WinnerCodec () : base("kudos.winner", typeof(Melnomex.Server.API.Kudos_Winner)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			// Fills the inherited RTPBody fields on the same object first; nothing below sets
			// them.
			this.factory.decode(json, typeof(Melnomex.Server.API.RTPBody), obj);
			Melnomex.Server.API.Kudos_Winner target = (Melnomex.Server.API.Kudos_Winner) obj;
			target.GameName = json.getString(GAME_NAME, true);
			target.GameType = json.getString(GAME_TYPE, true);
			// A missing or null kudos entry leaves Kudos as it was rather than setting an empty
			// list.
			if (json.has(KUDOS) && json.get(KUDOS, false) != null)
			{
				target.Kudos = this.decodeList<Melnomex.Server.API.Kudos_WinnerPair>(json, KUDOS, typeof(Melnomex.Server.API.Kudos_WinnerPair), true);
			}
			target.Win = json.getInt(WIN, false);
			target.ViewTime = json.getInt(VIEW_TIME, false);
			// Kept for callers; encode rebuilds the JSON from the properties and never reads it.
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			// RTPBody fields are written into the same JSON object before the fields of this type.
			this.factory.encode(obj, typeof(Melnomex.Server.API.RTPBody), json);
			Melnomex.Server.API.Kudos_Winner target = (Melnomex.Server.API.Kudos_Winner) obj;
			json.putString(GAME_NAME, target.GameName);
			json.putString(GAME_TYPE, target.GameType);
			if (target.Kudos != null)
			{
				json.put(KUDOS, this.encodeList<Melnomex.Server.API.Kudos_WinnerPair>(target.Kudos, typeof(Melnomex.Server.API.Kudos_WinnerPair)));
			}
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
