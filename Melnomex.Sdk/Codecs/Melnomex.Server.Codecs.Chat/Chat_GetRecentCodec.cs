/*
 * Maps Chat_GetRecent under "chat.getRecent", carrying one integer, max, beside the base body
 * fields.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_GetRecentCodec : CodecSupport  {
public const string MAX = "max";
// Constructor
public Chat_GetRecentCodec()   : base("chat.getRecent", typeof(Chat_GetRecent))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_GetRecent b = (Chat_GetRecent)obj;
// getInt returns a nullable int, and .Value throws InvalidOperationException when it is null, so a
// missing max fails decoding here.
b.Max =  json.getInt(MAX, true).Value;
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_GetRecent b = (Chat_GetRecent)obj;
json.putInt(MAX, b.Max);
} // end encode()

} // end Chat_GetRecentCodec
} // end package
