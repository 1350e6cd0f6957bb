using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
public class Asset_GetMetadataResCodec : CodecSupport {

public const string MD = "md";

public Asset_GetMetadataResCodec() : base("asset.metadata", typeof(Asset_GetMetadataRes)) {
}

/// <summary>
/// Decodes the specified json into a Asset_GetMetadataRes object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Asset_GetMetadataRes item = (Asset_GetMetadataRes)obj;
    // When md is absent or null, Md keeps whatever value the item already had.
    if (json.has(MD) && json.get(MD, false) != null) {
    // Each value in the map is decoded as an Asset_Metadata.
    item.Md = decodeMap<Asset_Metadata>(json, MD, typeof(Asset_Metadata), true);
	}
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Asset_GetMetadataRes object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Asset_GetMetadataRes item = (Asset_GetMetadataRes)obj;
    // A null Md leaves md out of the output.
    if (item.Md != null) {
		json.put(MD, encodeMap<Asset_Metadata>(item.Md, typeof(Asset_Metadata)));
    }
}
}
}
