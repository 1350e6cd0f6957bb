/*
 * Maps Chat_GetRoom under the key "chat.room?", which differs by its trailing question mark from
 * the "chat.room" key of Chat_GetRoomResultsCodec. Only base fields are carried.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_GetRoomCodec : CodecSupport  {
// Constructor
public Chat_GetRoomCodec()   : base("chat.room?", typeof(Chat_GetRoom))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_GetRoom b = (Chat_GetRoom)obj;
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
// Only the RTPBody fields reach the JSON here.
factory.encode(obj, typeof(RTPBody), json);
Chat_GetRoom b = (Chat_GetRoom)obj;
} // end encode()

} // end Chat_GetRoomCodec
} // end package
