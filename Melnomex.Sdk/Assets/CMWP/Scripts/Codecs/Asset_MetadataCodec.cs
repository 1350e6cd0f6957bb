using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for Asset_Metadata, the value type of the md map in Asset_GetMetadataRes.
/// </summary>
public class Asset_MetadataCodec : CodecSupport {

public const string AID = "aid";
public const string TYPE = "type";
public const string NAME = "name";
public const string SIEZ = "siez";

public Asset_MetadataCodec() : base("asset.metadataDto", typeof(Asset_Metadata)) {
}

/// <summary>
/// Decodes the specified json into a Asset_Metadata object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Asset_Metadata item = (Asset_Metadata)obj;
    item.Aid = json.getString(AID, true);
    item.Type = json.getString(TYPE, true);
    item.Name = json.getString(NAME, true);
    // .Value throws InvalidOperationException when getInt returns null for siez, and Json is then
    // left unset.
    item.Siez = json.getInt(SIEZ, true).Value;
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Asset_Metadata object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Asset_Metadata item = (Asset_Metadata)obj;
        // All four keys are always written, with no null checks.
        json.putString(AID, item.Aid);
        json.putString(TYPE, item.Type);
        json.putString(NAME, item.Name);
        json.putInt(SIEZ, item.Siez);
}
}
}
