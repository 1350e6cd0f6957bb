using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Pres_ConnectedCodec : CodecSupport {
	
		public const string CONNECTED = "connected";
		public const string FRIEND_STATUS = "friendStatus";

		public Pres_ConnectedCodec() : base("pres.connected", typeof(Pres_Connected)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			// RTPBody fields are decoded into the same object first, and the presence fields
			// follow.
			factory.decode(json, typeof(RTPBody), obj);
			Pres_Connected connected = (Pres_Connected) obj;
			connected.Connected = json.getBoolean(CONNECTED, true).Value;
			// A fresh map replaces any earlier FriendStatus, so decoding into a reused object
			// never merges old keys.
			connected.FriendStatus = new Dictionary<string, List<FriendEntry>>();
			JsonObject friendStatusJson = json.getChild(FRIEND_STATUS);
			Dictionary<string, object> friendStatusMap = friendStatusJson.getValue();
			foreach (var friendKey in friendStatusMap.Keys) {
				String key = friendKey;
				List<object> value = null;
				// A value that is not a List<object>, including null, maps the key to null instead
				// of failing.
				if ((friendStatusMap[key]) is List<object> ) {
					value = (List<object>) friendStatusMap[key];
				}
				if (value == null) {
					connected.FriendStatus[key] = null;
					continue;
				}
				List<FriendEntry> entries = new List<FriendEntry>();
				// The list is stored before it is filled, so if an element fails to decode, the
				// map keeps a partial list.
				connected.FriendStatus[key] = entries;

				foreach (var works in value) {
					// Each element must be a Dictionary<string, object>, or this cast throws
					// InvalidCastException.
					Dictionary<string, object> dict = (Dictionary<string, object>) works;
					JsonObject json2 = new JsonObject(dict);
					FriendEntry item = (FriendEntry) getFactory().decode(json2, "pres.t.FriendEntry");
					entries.Add(item);
				}
			}

			connected.Json = json;
}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Pres_Connected connected = (Pres_Connected) obj;
			json.putBoolean(CONNECTED, connected.Connected);
			throw new System.NotImplementedException("Encode for Pres:Connected not currently implemented");
		}
	}
}
