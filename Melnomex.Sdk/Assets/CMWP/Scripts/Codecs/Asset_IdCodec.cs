using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for Asset_Id, a single aid string that is written with no null check.
/// </summary>
public class Asset_IdCodec : CodecSupport {

public const string AID = "aid";

public Asset_IdCodec() : base("asset.id", typeof(Asset_Id)) {
}

/// <summary>
/// Decodes the specified json into a Asset_Id object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Asset_Id item = (Asset_Id)obj;
    item.Aid = json.getString(AID, true);
    // Json is assigned only after aid has been read.
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Asset_Id object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Asset_Id item = (Asset_Id)obj;
        json.putString(AID, item.Aid);
}
}
}
