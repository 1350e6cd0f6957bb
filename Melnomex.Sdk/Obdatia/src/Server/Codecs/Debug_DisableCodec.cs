using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "debug.disable" has no fields beyond RTPBody. Decode only adds the raw JSON to the object.
/// </summary>
public class Debug_DisableCodec : Melnomex.Server.Util.CodecSupport {

	public Debug_DisableCodec () : base ("debug.disable", typeof(Debug_Disable)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Debug_Disable objT = (Debug_Disable)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Debug_Disable objT = (Debug_Disable)obj;
	}
}
}
