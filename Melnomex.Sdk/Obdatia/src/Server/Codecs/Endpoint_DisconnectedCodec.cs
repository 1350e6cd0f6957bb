using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.disconnected" carries only RTPBody fields. The factory reads and writes everything that goes
/// on the wire.
/// </summary>
public class Endpoint_DisconnectedCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_DisconnectedCodec () : base ("$.disconnected", typeof(Endpoint_Disconnected)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Disconnected objT = (Endpoint_Disconnected)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Disconnected objT = (Endpoint_Disconnected)obj;
	}
}
}
