using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
public class AddGuestUserRequestCodec : CodecSupport {

public const string GUSER = "guser";

public AddGuestUserRequestCodec() : base("addGuestUser", typeof(AddGuestUserRequest)) {
}

/// <summary>
/// Decodes the specified json into a AddGuestUserRequest object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        AddGuestUserRequest item = (AddGuestUserRequest)obj;
    // The cast throws InvalidCastException if guser holds anything other than a Dictionary<string,
    // object>; a null passes through.
    item.Guser = (System.Collections.Generic.Dictionary<string, object>)json.get(GUSER, false);
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified AddGuestUserRequest object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        AddGuestUserRequest item = (AddGuestUserRequest)obj;
    // guser is left out of the output when null.
    if (item.Guser != null) {
        
            json.put(GUSER, item.Guser);
    }
}
}
}
