using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "rtp.close" has no fields beyond RTPBody. Decode otherwise only keeps the raw JSON.
/// </summary>
public class CloseCodec : Melnomex.Server.Util.CodecSupport {

	public CloseCodec () : base ("rtp.close", typeof(Close)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Close objT = (Close)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Close objT = (Close)obj;
	}
}
}
