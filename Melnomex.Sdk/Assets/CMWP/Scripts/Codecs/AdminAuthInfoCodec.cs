using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for AdminAuthInfo; all three fields are optional when reading and when writing.
/// </summary>
public class AdminAuthInfoCodec : CodecSupport {

public const string USERNAME = "username";
public const string PASSWORD = "password";
public const string TOKEN = "token";

public AdminAuthInfoCodec() : base("_t_adminAuthInfo", typeof(AdminAuthInfo)) {
}

/// <summary>
/// Decodes the specified json into a AdminAuthInfo object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AdminAuthInfo item = (AdminAuthInfo)obj;
    item.Username = json.getString(USERNAME, false);
    item.Password = json.getString(PASSWORD, false);
    item.Token = json.getString(TOKEN, false);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AdminAuthInfo object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AdminAuthInfo item = (AdminAuthInfo)obj;
    // Each field is written only when non-null, so a partly filled item yields only those keys,
    // e.g. a token alone with no username or password.
    if (item.Username != null) {
            json.putString(USERNAME, item.Username); 
    }
    if (item.Password != null) {
            json.putString(PASSWORD, item.Password); 
    }
    if (item.Token != null) {
            json.putString(TOKEN, item.Token); 
    }
}
}
}
