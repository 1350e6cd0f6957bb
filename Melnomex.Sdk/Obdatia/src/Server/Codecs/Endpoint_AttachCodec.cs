using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.attach" carries only RTPBody fields. The factory reads and writes everything on the wire.
/// </summary>
public class Endpoint_AttachCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_AttachCodec () : base ("$.attach", typeof(Endpoint_Attach)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Attach objT = (Endpoint_Attach)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Attach objT = (Endpoint_Attach)obj;
	}
}
}
