using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class Endpoint_SubscribedCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_SubscribedCodec () : base ("$.subscribed", typeof(Endpoint_Subscribed)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Subscribed objT = (Endpoint_Subscribed)obj;
		// Both "topic" and "cid" are read with the true flag, and encode writes both
		// unconditionally after the RTPBody fields.
		objT.Topic = json.getString (TOPIC, true);
		objT.Cid = json.getString (CID, true);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Subscribed objT = (Endpoint_Subscribed)obj;
		json.putString (TOPIC, objT.Topic);
		json.putString (CID, objT.Cid);
	}

	public const string TOPIC = "topic";
	public const string CID = "cid";
}
}
