using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
public class AnalyticsGetMetadataResponseCodec : CodecSupport {

public const string META = "meta";

public AnalyticsGetMetadataResponseCodec() : base("analytics.metadata", typeof(AnalyticsGetMetadataResponse)) {
}

/// <summary>
/// Decodes the specified json into a AnalyticsGetMetadataResponse object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AnalyticsGetMetadataResponse item = (AnalyticsGetMetadataResponse)obj;
    // The cast throws InvalidCastException for a meta value that is not a Dictionary<string,
    // object>; null passes through.
    item.Meta = (System.Collections.Generic.Dictionary<string, object>)json.get(META, false);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AnalyticsGetMetadataResponse object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AnalyticsGetMetadataResponse item = (AnalyticsGetMetadataResponse)obj;
        // meta is put even when null, with no null check; what a null put writes is up to
        // JsonObject.
        json.put(META, item.Meta);
}
}
}
