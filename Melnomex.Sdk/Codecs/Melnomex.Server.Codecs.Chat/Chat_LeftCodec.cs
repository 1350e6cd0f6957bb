/*
 * Maps Chat_Left under "chat.left"; like Chat_LeaveCodec it has no fields of its own and carries
 * only the RTPBody base fields.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_LeftCodec : CodecSupport  {
// Constructor
public Chat_LeftCodec()   : base("chat.left", typeof(Chat_Left))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
// The base factory step fills the shared body fields into obj before it is cast.
factory.decode(json, typeof(RTPBody), obj);
Chat_Left b = (Chat_Left)obj;
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Left b = (Chat_Left)obj;
} // end encode()

} // end Chat_LeftCodec
} // end package
