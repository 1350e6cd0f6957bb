using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class Endpoint_SubscribeCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_SubscribeCodec () : base ("$.subscribe", typeof(Endpoint_Subscribe)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Subscribe objT = (Endpoint_Subscribe)obj;
		// "topic" is the only field of its own. Encode always writes it after the RTPBody fields.
		objT.Topic = json.getString (TOPIC, true);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Subscribe objT = (Endpoint_Subscribe)obj;
		json.putString (TOPIC, objT.Topic);
	}

	public const string TOPIC = "topic";
}
}
