using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LobbyPromoRes; Type, Link and Aid are read as required and always passed to
	/// putString.
	/// </summary>
	public class LobbyPromoResCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string TYPE = "type";
		public const string LINK = "link";
		public const string AID = "aid";

		public LobbyPromoResCodec () : base("promos.lobbyPromo", typeof(Melnomex.Server.API.LobbyPromoRes)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			// RTPBody fields are decoded into the same object first, and encode writes them first
			// in the same way.
			this.factory.decode(json, typeof(Melnomex.Server.API.RTPBody), obj);
			Melnomex.Server.API.LobbyPromoRes target = (Melnomex.Server.API.LobbyPromoRes) obj;
			target.Type = json.getString(TYPE, true);
			target.Link = json.getString(LINK, true);
			target.Aid = json.getString(AID, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			this.factory.encode(obj, typeof(Melnomex.Server.API.RTPBody), json);
			Melnomex.Server.API.LobbyPromoRes target = (Melnomex.Server.API.LobbyPromoRes) obj;
			json.putString(TYPE, target.Type);
			json.putString(LINK, target.Link);
			json.putString(AID, target.Aid);
		}

	}
}
