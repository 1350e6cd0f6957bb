using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for AddFacebookAssociation; uid and fbtoken are both written with no null check and read
/// back in the same order.
/// </summary>
public class AddFacebookAssociationCodec : CodecSupport {

public const string UID = "uid";
public const string FBTOKEN = "fbtoken";

public AddFacebookAssociationCodec() : base("addFacebookAssociation", typeof(AddFacebookAssociation)) {
}

/// <summary>
/// Decodes the specified json into a AddFacebookAssociation object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AddFacebookAssociation item = (AddFacebookAssociation)obj;
    item.Uid = json.getString(UID, true);
    item.Fbtoken = json.getString(FBTOKEN, true);
    // Json is assigned last, so it is set only when both reads return.
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AddFacebookAssociation object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AddFacebookAssociation item = (AddFacebookAssociation)obj;
        json.putString(UID, item.Uid);
        json.putString(FBTOKEN, item.Fbtoken);
}
}
}
