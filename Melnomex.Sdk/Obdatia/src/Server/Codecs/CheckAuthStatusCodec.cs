using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "rtp.auth?" carries no fields of its own. Everything on the wire comes from the RTPBody codec.
/// </summary>
public class CheckAuthStatusCodec : Melnomex.Server.Util.CodecSupport {

	public CheckAuthStatusCodec () : base ("rtp.auth?", typeof(CheckAuthStatus)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		CheckAuthStatus objT = (CheckAuthStatus)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		CheckAuthStatus objT = (CheckAuthStatus)obj;
	}
}
}
