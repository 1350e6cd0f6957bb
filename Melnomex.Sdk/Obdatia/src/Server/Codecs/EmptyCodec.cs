using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "void" has no fields. Encode adds nothing, and decode only keeps the JSON.
/// </summary>
public class EmptyCodec : Melnomex.Server.Util.CodecSupport {

	public EmptyCodec () : base ("void", typeof(Empty)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		Empty objT = (Empty)obj;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {}
}
}
