using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// A plain request without RTPBody fields. "bundle" is its only key and is always written.
/// </summary>
public class ConsumeBundleInstancesReqCodec : Melnomex.Server.Util.CodecSupport {

	public ConsumeBundleInstancesReqCodec () : base ("bundlei.consumeReq", typeof(ConsumeBundleInstancesReq)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		ConsumeBundleInstancesReq objT = (ConsumeBundleInstancesReq)obj;
		objT.Bundle = json.getString (BUNDLE, true);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		ConsumeBundleInstancesReq objT = (ConsumeBundleInstancesReq)obj;
		json.putString (BUNDLE, objT.Bundle);
	}

	public const string BUNDLE = "bundle";
}
}
