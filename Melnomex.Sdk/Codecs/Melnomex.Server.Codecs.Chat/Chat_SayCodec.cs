/*
 * Maps Chat_Say under "chat.say" the same way as Chat_EmoteCodec: msg is written always and
 * decoded with the flag true, and uid is optional both ways.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_SayCodec : CodecSupport  {
public const string UID = "uid";
public const string MSG = "msg";
// Constructor
public Chat_SayCodec()   : base("chat.say", typeof(Chat_Say))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Say b = (Chat_Say)obj;
b.Uid =  json.getString(UID, false);
b.Msg =  json.getString(MSG, true);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Say b = (Chat_Say)obj;
// Leaving out a null uid keeps the key absent, matching the false flag passed when decoding.
if( b.Uid != null ){
 json.putString(UID, b.Uid);
}
json.putString(MSG, b.Msg);
} // end encode()

} // end Chat_SayCodec
} // end package
