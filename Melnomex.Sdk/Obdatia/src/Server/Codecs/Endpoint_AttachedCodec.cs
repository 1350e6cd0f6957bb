using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.attached" carries only RTPBody fields. The factory reads and writes everything on the wire.
/// </summary>
public class Endpoint_AttachedCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_AttachedCodec () : base ("$.attached", typeof(Endpoint_Attached)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Attached objT = (Endpoint_Attached)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Attached objT = (Endpoint_Attached)obj;
	}
}
}
