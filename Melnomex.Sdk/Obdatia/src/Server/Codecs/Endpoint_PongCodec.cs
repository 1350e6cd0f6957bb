using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.pong" carries only RTPBody fields. The factory reads and writes everything on the wire.
/// </summary>
public class Endpoint_PongCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_PongCodec () : base ("$.pong", typeof(Endpoint_Pong)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Pong objT = (Endpoint_Pong)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Pong objT = (Endpoint_Pong)obj;
	}
}
}
