using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Fieldless request codec; the decoded item carries only the source JSON, and encoding adds no
/// keys.
/// </summary>
public class AnalyticsGetMetadataCodec : CodecSupport {

public AnalyticsGetMetadataCodec() : base("analytics.getMetadata", typeof(AnalyticsGetMetadata)) {
}

/// <summary>
/// Decodes the specified json into a AnalyticsGetMetadata object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AnalyticsGetMetadata item = (AnalyticsGetMetadata)obj;
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AnalyticsGetMetadata object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        // The cast rejects any object that is not an AnalyticsGetMetadata.
        AnalyticsGetMetadata item = (AnalyticsGetMetadata)obj;
}
}
}
