using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for Acct_CheckForFBAccountResponse: two flags that are always written and four strings
/// that are written only when set.
/// </summary>
public class Acct_CheckForFBAccountResponseCodec : CodecSupport {

public const string HAS_F_B_ASSOC = "hasFBAssoc";
public const string EMAIL_IN_USE = "emailInUse";
public const string EMAIL = "email";
public const string NICKNAME = "nickname";
public const string UID = "uid";
public const string ASSET_URL = "assetUrl";

public Acct_CheckForFBAccountResponseCodec() : base("Acct.CheckForFBAccountResponse", typeof(Acct_CheckForFBAccountResponse)) {
}

/// <summary>
/// Decodes the specified json into a Acct_CheckForFBAccountResponse object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Acct_CheckForFBAccountResponse item = (Acct_CheckForFBAccountResponse)obj;
    // .Value throws InvalidOperationException if getBoolean returns null for either flag, and Json
    // is then never assigned.
    item.HasFBAssoc = json.getBoolean(HAS_F_B_ASSOC, true).Value;
    item.EmailInUse = json.getBoolean(EMAIL_IN_USE, true).Value;
    item.Email = json.getString(EMAIL, false);
    item.Nickname = json.getString(NICKNAME, false);
    item.Uid = json.getString(UID, false);
    item.AssetUrl = json.getString(ASSET_URL, false);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Acct_CheckForFBAccountResponse object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Acct_CheckForFBAccountResponse item = (Acct_CheckForFBAccountResponse)obj;
        json.putBoolean(HAS_F_B_ASSOC, item.HasFBAssoc);
        json.putBoolean(EMAIL_IN_USE, item.EmailInUse);
        // Null strings are left out rather than written, so their keys are simply absent from the
        // output.
        if (item.Email != null) {
            json.putString(EMAIL, item.Email); 
        }
        if (item.Nickname != null) {
            json.putString(NICKNAME, item.Nickname); 
        }
        if (item.Uid != null) {
            json.putString(UID, item.Uid); 
        }
        if (item.AssetUrl != null) {
            json.putString(ASSET_URL, item.AssetUrl); 
        }
}
}
}
