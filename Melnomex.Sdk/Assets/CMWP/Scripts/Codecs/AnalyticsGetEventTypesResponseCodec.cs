using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for AnalyticsGetEventTypesResponse, whose types field is a free-form map.
/// </summary>
public class AnalyticsGetEventTypesResponseCodec : CodecSupport {

public const string TYPES = "types";

public AnalyticsGetEventTypesResponseCodec() : base("analytics.eventTypesRes", typeof(AnalyticsGetEventTypesResponse)) {
}

/// <summary>
/// Decodes the specified json into a AnalyticsGetEventTypesResponse object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AnalyticsGetEventTypesResponse item = (AnalyticsGetEventTypesResponse)obj;
    // Throws InvalidCastException unless types is a Dictionary<string, object> or null.
    item.Types = (System.Collections.Generic.Dictionary<string, object>)json.get(TYPES, false);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AnalyticsGetEventTypesResponse object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AnalyticsGetEventTypesResponse item = (AnalyticsGetEventTypesResponse)obj;
    // types is written only when non-null.
    if (item.Types != null) {
        
            json.put(TYPES, item.Types);
    }
}
}
}
