using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.ping" carries only RTPBody fields. The factory reads and writes everything on the wire.
/// </summary>
public class Endpoint_PingCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_PingCodec () : base ("$.ping", typeof(Endpoint_Ping)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Ping objT = (Endpoint_Ping)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Ping objT = (Endpoint_Ping)obj;
	}
}
}
