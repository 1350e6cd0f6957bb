using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LobbyPromoReq; the factory handles the RTPBody fields first, then Type, which is
	/// read as required and always written.
	/// </summary>
	public class LobbyPromoReqCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string TYPE = "type";

		public LobbyPromoReqCodec () : base("promos.getLobbyPromo", typeof(Melnomex.Server.API.LobbyPromoReq)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			this.factory.decode(json, typeof(Melnomex.Server.API.RTPBody), obj);
			Melnomex.Server.API.LobbyPromoReq target = (Melnomex.Server.API.LobbyPromoReq) obj;
			target.Type = json.getString(TYPE, true);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			this.factory.encode(obj, typeof(Melnomex.Server.API.RTPBody), json);
			Melnomex.Server.API.LobbyPromoReq target = (Melnomex.Server.API.LobbyPromoReq) obj;
			json.putString(TYPE, target.Type);
		}

	}
}
