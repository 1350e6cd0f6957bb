/*
 * Maps Chat_RoomUpdated under "chat.roomUpdated". Its required delta map of string values is
 * decoded per entry with decodeMap and encoded with encodeMap.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_RoomUpdatedCodec : CodecSupport  {
public const string DELTA = "delta";
// Constructor
public Chat_RoomUpdatedCodec()   : base("chat.roomUpdated", typeof(Chat_RoomUpdated))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_RoomUpdated b = (Chat_RoomUpdated)obj;
// A missing delta key and a null delta value both lead to the throw below.
if( json.has(DELTA) && json.get(DELTA, false) != null ){
b.Delta = decodeMap<string>(json, DELTA, typeof(string),true);
}else{
 throw new Exception("Missing required value in encoding: Chat_RoomUpdated.Delta");
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_RoomUpdated b = (Chat_RoomUpdated)obj;
if( b.Delta != null ){
 json.put(DELTA, encodeMap<string>(b.Delta, typeof(string)));
}else{
 // Base fields are already written when this throws, so json holds a partial message.
 throw new Exception("Property cannot be non-null: Chat_RoomUpdated.Delta");
}
} // end encode()

} // end Chat_RoomUpdatedCodec
} // end package
