using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Maps Acct_CheckForFBAccount to and from JSON under the name "Acct.CheckForFBAccount"; fbtoken is
/// its only field.
/// </summary>
public class Acct_CheckForFBAccountCodec : CodecSupport {

public const string FBTOKEN = "fbtoken";

public Acct_CheckForFBAccountCodec() : base("Acct.CheckForFBAccount", typeof(Acct_CheckForFBAccount)) {
}

/// <summary>
/// Decodes the specified json into a Acct_CheckForFBAccount object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Acct_CheckForFBAccount item = (Acct_CheckForFBAccount)obj;
    item.Fbtoken = json.getString(FBTOKEN, true);
    // Json is assigned after the field read, so a read that throws leaves it unset.
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Acct_CheckForFBAccount object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Acct_CheckForFBAccount item = (Acct_CheckForFBAccount)obj;
        json.putString(FBTOKEN, item.Fbtoken);
}
}
}
