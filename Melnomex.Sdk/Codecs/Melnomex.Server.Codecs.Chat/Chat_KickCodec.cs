/*
 * Maps Chat_Kick under "chat.kick"; uid is written always and decoded with the flag true, and
 * reason is optional both ways.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_KickCodec : CodecSupport  {
public const string UID = "uid";
public const string REASON = "reason";
// Constructor
public Chat_KickCodec()   : base("chat.kick", typeof(Chat_Kick))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Kick b = (Chat_Kick)obj;
b.Uid =  json.getString(UID, true);
b.Reason =  json.getString(REASON, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Kick b = (Chat_Kick)obj;
// Uid has no null check, unlike reason below; a null reason leaves its key out of the JSON.
json.putString(UID, b.Uid);
if( b.Reason != null ){
 json.putString(REASON, b.Reason);
}
} // end encode()

} // end Chat_KickCodec
} // end package
