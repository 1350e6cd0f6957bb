using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
public class Asset_GetMetadataReqCodec : CodecSupport {

public const string AIDS = "aids";

public Asset_GetMetadataReqCodec() : base("asset.getMetadata", typeof(Asset_GetMetadataReq)) {
}

/// <summary>
/// Decodes the specified json into a Asset_GetMetadataReq object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Asset_GetMetadataReq item = (Asset_GetMetadataReq)obj;
    // aids is required: both a missing key and an explicit null throw, so Json is never set for
    // such input.
    if (json.has(AIDS) && json.get(AIDS, false) != null) {
    // The cast expects a List<object>; any other value type throws InvalidCastException.
    item.Aids = (System.Collections.Generic.List<object>)json.get(AIDS, false);
	} else {
		throw new System.Exception("Missing required value in encoding: Asset_GetMetadataReq.Aids");
	}
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Asset_GetMetadataReq object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Asset_GetMetadataReq item = (Asset_GetMetadataReq)obj;
		// aids is put with no null check.
		json.put(AIDS, item.Aids);
}
}
}
