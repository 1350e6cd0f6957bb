using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Pres_UpdateCodec : CodecSupport {
	
		public const string USERS = "users";
		public const string GAME = "game";
		public const string GMID = "gmid";
		public const string PROPS = "props";

		public Pres_UpdateCodec() : base("pres.update", typeof(Pres_Update)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Pres_Update update = (Pres_Update) obj;
			// Users is required both ways. A missing or null "users" throws here, and encode
			// throws when Users is null.
			if (json.has(USERS) && json.get(USERS, false) != null)
			{
				update.Users = decodeList<Pres_UidCidPair>(json, USERS, typeof(Pres_UidCidPair), true);
			}
			else
			{
				throw new Exception("Missing required value in encoding: Pres_Update.Users");
			}
			update.Game = json.getString(GAME, true);
			update.Gmid = json.getString(GMID, false);
			// Props may end up null. A "props" value that is not a Dictionary<string, object>
			// throws InvalidCastException.
			update.Props = (Dictionary<string, object>) json.get(PROPS,false);
			update.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Pres_Update update = (Pres_Update) obj;
			if (update.Users != null)
			{
				json.put(USERS, encodeList<Pres_UidCidPair>(update.Users, typeof(Pres_UidCidPair)));
			}
			else
			{
				throw new Exception("Property cannot be non-null: Pres_Update.Users");
			}
			json.putString(GAME, update.Game);
			if (update.Gmid != null)
			{
				json.putString(GMID, update.Gmid);
			}
			json.put(PROPS, update.Props);
		}
	}
}
