using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for a request with no fields: decode only keeps the source JSON and encode writes nothing.
/// </summary>
public class AnalyticsGetEventTypesCodec : CodecSupport {

public AnalyticsGetEventTypesCodec() : base("analytics.getEventTypes", typeof(AnalyticsGetEventTypes)) {
}

/// <summary>
/// Decodes the specified json into a AnalyticsGetEventTypes object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AnalyticsGetEventTypes item = (AnalyticsGetEventTypes)obj;
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AnalyticsGetEventTypes object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        // The cast still throws InvalidCastException for an object of any other type.
        AnalyticsGetEventTypes item = (AnalyticsGetEventTypes)obj;
}
}
}
