/*
 * Maps Chat_Kicked under "chat.kicked", carrying only an optional reason beside the base RTPBody
 * fields.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_KickedCodec : CodecSupport  {
public const string REASON = "reason";
// Constructor
public Chat_KickedCodec()   : base("chat.kicked", typeof(Chat_Kicked))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
// Base fields are decoded first, into the same object.
factory.decode(json, typeof(RTPBody), obj);
Chat_Kicked b = (Chat_Kicked)obj;
b.Reason =  json.getString(REASON, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Kicked b = (Chat_Kicked)obj;
// The key is written only for a non-null reason, matching the false flag passed when decoding.
if( b.Reason != null ){
 json.putString(REASON, b.Reason);
}
} // end encode()

} // end Chat_KickedCodec
} // end package
