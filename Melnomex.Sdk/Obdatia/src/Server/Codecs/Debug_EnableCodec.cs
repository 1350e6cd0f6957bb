using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "debug.enable" has no fields beyond RTPBody. Decode only adds the raw JSON to the object.
/// </summary>
public class Debug_EnableCodec : Melnomex.Server.Util.CodecSupport {

	public Debug_EnableCodec () : base ("debug.enable", typeof(Debug_Enable)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Debug_Enable objT = (Debug_Enable)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Debug_Enable objT = (Debug_Enable)obj;
	}
}
}
