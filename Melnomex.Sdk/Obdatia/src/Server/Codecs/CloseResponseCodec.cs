using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "rtp.closed" has no fields beyond RTPBody. Decode otherwise only keeps the raw JSON on the
/// object.
/// </summary>
public class CloseResponseCodec : Melnomex.Server.Util.CodecSupport {

	public CloseResponseCodec () : base ("rtp.closed", typeof(CloseResponse)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		CloseResponse objT = (CloseResponse)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		CloseResponse objT = (CloseResponse)obj;
	}
}
}
