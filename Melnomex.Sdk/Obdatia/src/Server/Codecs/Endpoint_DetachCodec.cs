using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.detach" carries only RTPBody fields. The factory reads and writes everything on the wire.
/// </summary>
public class Endpoint_DetachCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_DetachCodec () : base ("$.detach", typeof(Endpoint_Detach)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Detach objT = (Endpoint_Detach)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Detach objT = (Endpoint_Detach)obj;
	}
}
}
