using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for AnalyticsRequest; all four fields are strings, the dates included, and encode writes
/// each one with no null check.
/// </summary>
public class AnalyticsRequestCodec : CodecSupport {

public const string START_DATE = "startDate";
public const string END_DATE = "endDate";
public const string REQ_PATH = "reqPath";
public const string REQ_PARAMS = "reqParams";

public AnalyticsRequestCodec() : base("analytics.req", typeof(AnalyticsRequest)) {
}

/// <summary>
/// Decodes the specified json into a AnalyticsRequest object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AnalyticsRequest item = (AnalyticsRequest)obj;
    // The dates stay strings; no parsing or ordering check between startDate and endDate takes
    // place in this codec.
    item.StartDate = json.getString(START_DATE, true);
    item.EndDate = json.getString(END_DATE, true);
    item.ReqPath = json.getString(REQ_PATH, true);
    item.ReqParams = json.getString(REQ_PARAMS, true);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AnalyticsRequest object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AnalyticsRequest item = (AnalyticsRequest)obj;
        json.putString(START_DATE, item.StartDate);
        json.putString(END_DATE, item.EndDate);
        json.putString(REQ_PATH, item.ReqPath);
        json.putString(REQ_PARAMS, item.ReqParams);
}
}
}
