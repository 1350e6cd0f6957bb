/*
 * Maps Chat_UpdateUser under "chat.updateUser": a uid decoded with the flag true and written
 * always, plus a required props map of string values.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_UpdateUserCodec : CodecSupport  {
public const string UID = "uid";
public const string PROPS = "props";
// Constructor
public Chat_UpdateUserCodec()   : base("chat.updateUser", typeof(Chat_UpdateUser))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_UpdateUser b = (Chat_UpdateUser)obj;
b.Uid =  json.getString(UID, true);
// Uid is already set on b when a missing or null props throws here.
if( json.has(PROPS) && json.get(PROPS, false) != null ){
b.Props = decodeMap<string>(json, PROPS, typeof(string),true);
}else{
 throw new Exception("Missing required value in encoding: Chat_UpdateUser.Props");
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_UpdateUser b = (Chat_UpdateUser)obj;
// Uid is written before the props check, so a null Props throws with uid and the base fields
// already in json.
json.putString(UID, b.Uid);
if( b.Props != null ){
 json.put(PROPS, encodeMap<string>(b.Props, typeof(string)));
}else{
 throw new Exception("Property cannot be non-null: Chat_UpdateUser.Props");
}
} // end encode()

} // end Chat_UpdateUserCodec
} // end package
