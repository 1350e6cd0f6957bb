/*
 * Maps a Chat_Banned message to and from JSON under "chat.banned"; its only own field is an
 * optional reason.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_BannedCodec : CodecSupport  {
public const string REASON = "reason";
// Constructor
public Chat_BannedCodec()   : base("chat.banned", typeof(Chat_Banned))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Banned b = (Chat_Banned)obj;
b.Reason =  json.getString(REASON, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Banned b = (Chat_Banned)obj;
// A null reason leaves the key out, and decoding passes the flag false for it, so a null reason
// comes back null.
if( b.Reason != null ){
 json.putString(REASON, b.Reason);
}
} // end encode()

} // end Chat_BannedCodec
} // end package
