using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "$.disconnect" carries only RTPBody fields. The factory reads and writes everything that goes on
/// the wire.
/// </summary>
public class Endpoint_DisconnectCodec : Melnomex.Server.Util.CodecSupport {

	public Endpoint_DisconnectCodec () : base ("$.disconnect", typeof(Endpoint_Disconnect)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Endpoint_Disconnect objT = (Endpoint_Disconnect)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Endpoint_Disconnect objT = (Endpoint_Disconnect)obj;
	}
}
}
