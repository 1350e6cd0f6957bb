/*
 * Maps Chat_CreateRoom under "chatm.createRoom" to and from JSON. It carries an optional uid plus
 * props and settings, which pass as raw dictionaries and not through another codec.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System.Collections.Generic;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_CreateRoomCodec : CodecSupport  {
public const string UID = "uid";
public const string PROPS = "props";
public const string SETTINGS = "settings";
// Constructor
public Chat_CreateRoomCodec()   : base("chatm.createRoom", typeof(Chat_CreateRoom))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_CreateRoom b = (Chat_CreateRoom)obj;
b.Uid =  json.getString(UID, false);
// The cast yields null when get returns null, but throws InvalidCastException if the stored value
// is some other type.
b.Props = (Dictionary<string, object>)json.get(PROPS, false);
b.Settings = (Dictionary<string, object>)json.get(SETTINGS, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_CreateRoom b = (Chat_CreateRoom)obj;
// Each field is written only when set, so an empty request carries just the base body fields.
if( b.Uid != null ){
 json.putString(UID, b.Uid);
}
if( b.Props != null ){
 json.put(PROPS, b.Props);
}
if( b.Settings != null ){
 json.put(SETTINGS, b.Settings);
}
} // end encode()

} // end Chat_CreateRoomCodec
} // end package
