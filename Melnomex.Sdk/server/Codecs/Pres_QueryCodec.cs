using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Pres_QueryCodec : CodecSupport {
	
		public const string UIDS = "uids";

		public Pres_QueryCodec() : base("pres.query", typeof(Pres_Query)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Pres_Query query = (Pres_Query) obj;
			// A missing or null "uids" leaves Uids untouched. A present value that is not a
			// List<object> throws InvalidCastException on the cast.
			if (json.has(UIDS) && json.get(UIDS, false) != null)
			{
				query.Uids = (List<object>) json.get(UIDS,false);
			}
			query.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Pres_Query query = (Pres_Query) obj;
			if (query.Uids != null)
			{
				json.put(UIDS, query.Uids);
			}
		}
	}
}
