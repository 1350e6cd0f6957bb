/*
 * Maps Chat_UpdateRoom under "chat.updateRoom". Its one field, props, is a required map of string
 * values, checked for presence on decode and for null on encode.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_UpdateRoomCodec : CodecSupport  {
public const string PROPS = "props";
// Constructor
public Chat_UpdateRoomCodec()   : base("chat.updateRoom", typeof(Chat_UpdateRoom))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_UpdateRoom b = (Chat_UpdateRoom)obj;
// An absent props key and a null props value both reach the throw below.
if( json.has(PROPS) && json.get(PROPS, false) != null ){
b.Props = decodeMap<string>(json, PROPS, typeof(string),true);
}else{
 throw new Exception("Missing required value in encoding: Chat_UpdateRoom.Props");
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_UpdateRoom b = (Chat_UpdateRoom)obj;
if( b.Props != null ){
 // Entries are encoded one by one as strings with encodeMap, not put as a raw dictionary as in
 // Chat_CreateRoomCodec.
 json.put(PROPS, encodeMap<string>(b.Props, typeof(string)));
}else{
 throw new Exception("Property cannot be non-null: Chat_UpdateRoom.Props");
}
} // end encode()

} // end Chat_UpdateRoomCodec
} // end package
