/*
 * Maps Chat_Emote under "chat.emote": msg is written always and decoded with the flag true, while
 * uid is optional in both directions.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_EmoteCodec : CodecSupport  {
public const string UID = "uid";
public const string MSG = "msg";
// Constructor
public Chat_EmoteCodec()   : base("chat.emote", typeof(Chat_Emote))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Emote b = (Chat_Emote)obj;
b.Uid =  json.getString(UID, false);
b.Msg =  json.getString(MSG, true);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Emote b = (Chat_Emote)obj;
if( b.Uid != null ){
 json.putString(UID, b.Uid);
}
// Msg is written without a null check, unlike uid above.
json.putString(MSG, b.Msg);
} // end encode()

} // end Chat_EmoteCodec
} // end package
