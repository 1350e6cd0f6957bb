/*
 * Maps Chat_Rooms under "chatm.rooms". Its required rooms map holds Chat_RoomSummary entries, each
 * decoded and encoded through decodeMap and encodeMap with that type.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_RoomsCodec : CodecSupport  {
public const string ROOMS = "rooms";
// Constructor
public Chat_RoomsCodec()   : base("chatm.rooms", typeof(Chat_Rooms))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Rooms b = (Chat_Rooms)obj;
if( json.has(ROOMS) && json.get(ROOMS, false) != null ){
// An absent rooms key or a null value fails with the exception below, so an empty list has to
// arrive as an empty map.
b.Rooms = decodeMap<Chat_RoomSummary>(json, ROOMS, typeof(Chat_RoomSummary),true);
}else{
 throw new Exception("Missing required value in encoding: Chat_Rooms.Rooms");
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Rooms b = (Chat_Rooms)obj;
if( b.Rooms != null ){
 // An empty Rooms map is still written; only null throws.
 json.put(ROOMS, encodeMap<Chat_RoomSummary>(b.Rooms, typeof(Chat_RoomSummary)));
}else{
 throw new Exception("Property cannot be non-null: Chat_Rooms.Rooms");
}
} // end encode()

} // end Chat_RoomsCodec
} // end package
