/*
 * Maps Chat_Join under "chat.join", with an optional props dictionary and an optional nullable
 * maxRecent count. Both are left out of the JSON when unset.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System.Collections.Generic;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_JoinCodec : CodecSupport  {
public const string PROPS = "props";
public const string MAX_RECENT = "maxRecent";
// Constructor
public Chat_JoinCodec()   : base("chat.join", typeof(Chat_Join))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Join b = (Chat_Join)obj;
b.Props = (Dictionary<string, object>)json.get(PROPS, false);
// Unlike Chat_GetRecentCodec, no .Value is taken, so the nullable MaxRecent takes whatever getInt
// returns, null included.
b.MaxRecent =  json.getInt(MAX_RECENT, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Join b = (Chat_Join)obj;
if( b.Props != null ){
 json.put(PROPS, b.Props);
}
// Example: MaxRecent = 20 adds "maxRecent": 20, while null adds no key.
if( b.MaxRecent.HasValue ){
 json.putInt(MAX_RECENT, b.MaxRecent);
}
} // end encode()

} // end Chat_JoinCodec
} // end package
