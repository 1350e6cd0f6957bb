using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
/// <summary>
/// Codec for Android_SetRegistrationId, registered as "android:setRegistrationId", with a colon
/// where the other names use dots.
/// </summary>
public class Android_SetRegistrationIdCodec : CodecSupport {

public const string RID = "rid";

public Android_SetRegistrationIdCodec() : base("android:setRegistrationId", typeof(Android_SetRegistrationId)) {
}

/// <summary>
/// Decodes the specified json into a Android_SetRegistrationId object
/// </summary>
///
public override void decode(JsonObject json, System.Object obj)
{
        Android_SetRegistrationId item = (Android_SetRegistrationId)obj;
    item.Rid = json.getString(RID, true);
    // Json is assigned only after rid has been read.
    item.Json = json;
        return;
}

/// <summary>
/// Encodes the specified Android_SetRegistrationId object into a JsonObject
/// </summary>
public override void encode(System.Object obj, JsonObject json) 
{
        Android_SetRegistrationId item = (Android_SetRegistrationId)obj;
        json.putString(RID, item.Rid);
}
}
}
