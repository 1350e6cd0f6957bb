using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class ClientPostEventRequestCodec : Melnomex.Server.Util.CodecSupport {

	public ClientPostEventRequestCodec () : base ("client.postEvent", typeof(ClientPostEventRequest)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		ClientPostEventRequest objT = (ClientPostEventRequest)obj;
		// The nested event is required. A missing or null "event" key throws rather than leaving
		// Event null.
		if (json.has(EVENT) && json.get (EVENT, false) != null) {
			// The child object goes back through the factory, so the Event codec decodes it.
			objT.Event = (Event)getFactory().decode (json.getChild(EVENT), typeof(Event));
		} else {
			throw new Exception("Missing required field in encoding: ClientPostEventRequest.Event");
		}
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		ClientPostEventRequest objT = (ClientPostEventRequest)obj;
		// Encode enforces the same rule and throws on a null Event.
		if (objT.Event != null) {
			json.put (EVENT, (object)getFactory().encode ((object)objT.Event, typeof(Event)));
		} else {
			throw new Exception("Property cannot be non-null: ClientPostEventRequest.Event");
		}
	}

	public const string EVENT = "event";
}
}
