using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for AnalyticsResponse, which carries two free-form maps.
/// </summary>
public class AnalyticsResponseCodec : CodecSupport {

public const string RESULTS = "results";
public const string PARAMS = "params";

public AnalyticsResponseCodec() : base("analytics.resp", typeof(AnalyticsResponse)) {
}

/// <summary>
/// Decodes the specified json into a AnalyticsResponse object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AnalyticsResponse item = (AnalyticsResponse)obj;
    // Both casts throw InvalidCastException for values that are not maps; null passes through.
    item.Results = (System.Collections.Generic.Dictionary<string, object>)json.get(RESULTS, false);
    item.Params = (System.Collections.Generic.Dictionary<string, object>)json.get(PARAMS, false);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AnalyticsResponse object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AnalyticsResponse item = (AnalyticsResponse)obj;
        // results is put unconditionally, while params is left out when null.
        json.put(RESULTS, item.Results);
    if (item.Params != null) {
        
            json.put(PARAMS, item.Params);
    }
}
}
}
