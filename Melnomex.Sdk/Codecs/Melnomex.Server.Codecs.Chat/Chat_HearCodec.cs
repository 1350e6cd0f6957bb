/*
 * Maps Chat_Hear under "chat.hear": msg and uid are written unconditionally, and the nullable
 * booleans private and hist only when they hold a value.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_HearCodec : CodecSupport  {
public const string MSG = "msg";
public const string UID = "uid";
public const string PRIVATE = "private";
public const string HIST = "hist";
// Constructor
public Chat_HearCodec()   : base("chat.hear", typeof(Chat_Hear))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Hear b = (Chat_Hear)obj;
b.Msg =  json.getString(MSG, true);
b.Uid =  json.getString(UID, true);
// Private and Hist are nullable, as the HasValue tests in encode show, and passing false here
// matches the encoder leaving them out when empty.
b.Private =  json.getBoolean(PRIVATE, false);
b.Hist =  json.getBoolean(HIST, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Hear b = (Chat_Hear)obj;
json.putString(MSG, b.Msg);
json.putString(UID, b.Uid);
// Example: Private = true and Hist = null writes "private": true and no "hist" key.
if( b.Private.HasValue ){
 json.putBoolean(PRIVATE, b.Private);
}
if( b.Hist.HasValue ){
 json.putBoolean(HIST, b.Hist);
}
} // end encode()

} // end Chat_HearCodec
} // end package
