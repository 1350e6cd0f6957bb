using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Pres_QueriedCodec : CodecSupport {
	
		public const string FRIEND_STATUS = "friendStatus";

		public Pres_QueriedCodec() : base("pres.queried", typeof(Pres_Queried)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			// Base RTPBody fields go in first, into the same object.
			factory.decode(json, typeof(RTPBody), obj);
			Pres_Queried queried = (Pres_Queried) obj;
			queried.FriendStatus = new Dictionary<string, List<FriendEntry>>();
			JsonObject friendStatusJson = json.getChild(FRIEND_STATUS);
			Dictionary<string, object> friendStatusMap = friendStatusJson.getValue();
			foreach (var friendKey in friendStatusMap.Keys) {
				String key = friendKey;
				List<object> value = null;
				// Null or non-list values are kept as null entries rather than dropped, so every
				// key of "friendStatus" appears in FriendStatus.
				if ((friendStatusMap[key]) is List<object> ) {
					value = (List<object>) friendStatusMap[key];
				}
				if (value == null) {
					queried.FriendStatus[key] = null;
					continue;
				}
				List<FriendEntry> entries = new List<FriendEntry>();
				// The list is added before its elements decode, so a throw part-way leaves a
				// partial list in place.
				queried.FriendStatus[key] = entries;

				foreach (var works in value) {
					Dictionary<string, object> dict = (Dictionary<string, object>) works;
					JsonObject json2 = new JsonObject(dict);
					FriendEntry item = (FriendEntry) getFactory().decode(json2, "pres.t.FriendEntry");
					entries.Add(item);
				}
			}

			queried.Json = json;
}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Pres_Queried queried = (Pres_Queried) obj;
			throw new System.NotImplementedException("Encode for Pres_Delta.FriendStatus not currently implemented");
		}
	}
}
