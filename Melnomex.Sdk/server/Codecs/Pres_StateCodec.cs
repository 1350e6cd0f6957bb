using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Pres_StateCodec : CodecSupport {
	
		public const string GAME = "game";
		public const string GMID = "gmid";
		public const string PROPS = "props";

		public Pres_StateCodec() : base("pres.state", typeof(Pres_State)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Pres_State state = (Pres_State) obj;
			state.Game = json.getString(GAME, true);
			state.Gmid = json.getString(GMID, false);
			// A null from get passes the cast as null. Any value that is not a Dictionary<string,
			// object> throws InvalidCastException.
			state.Props = (Dictionary<string, object>) json.get(PROPS,false);
			state.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Pres_State state = (Pres_State) obj;
			json.putString(GAME, state.Game);
			// Gmid and Props are sent only when set, while Game is always written.
			if (state.Gmid != null)
			{
				json.putString(GMID, state.Gmid);
			}
			if (state.Props != null)
			{
				json.put(PROPS, state.Props);
			}
		}
	}
}
