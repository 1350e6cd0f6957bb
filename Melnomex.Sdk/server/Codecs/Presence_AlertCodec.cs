using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Presence_AlertCodec : CodecSupport {
	
		public const string MSG = "msg";
		public const string FROM = "from";

		/// <summary>
		/// This codec is registered as "system.alert" rather than under a pres. name, so search by
		/// that string when tracing it.
		/// </summary>
		public Presence_AlertCodec() : base("system.alert", typeof(Presence_Alert)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Presence_Alert alert = (Presence_Alert) obj;
			// Both fields are optional, and encode omits whichever is null.
			alert.Msg = json.getString(MSG, false);
			alert.From = json.getString(FROM, false);
			alert.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Presence_Alert alert = (Presence_Alert) obj;
			if (alert.Msg != null)
			{
				json.putString(MSG, alert.Msg);
			}
			if (alert.From != null)
			{
				json.putString(FROM, alert.From);
			}
		}
	}
}
