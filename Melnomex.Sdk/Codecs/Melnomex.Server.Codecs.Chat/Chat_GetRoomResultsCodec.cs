/*
 * Maps Chat_GetRoomResults under "chat.room". Its one required field, room, is a nested Chat_Room
 * handed to the factory, so Chat_RoomCodec's rules apply to it.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_GetRoomResultsCodec : CodecSupport  {
public const string ROOM = "room";
// Constructor
public Chat_GetRoomResultsCodec()   : base("chat.room", typeof(Chat_GetRoomResults))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_GetRoomResults b = (Chat_GetRoomResults)obj;
// Both a missing room key and a room key holding a null value reach the throw below.
if( json.has(ROOM) && json.get(ROOM, false) != null ){
 b.Room = (Chat_Room)getFactory().decode(json.getChild(ROOM), typeof(Chat_Room));
}else{
 throw new Exception("Missing required field in encoding: Chat_GetRoomResults.Room");
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_GetRoomResults b = (Chat_GetRoomResults)obj;
if( b.Room != null ){
 json.put(ROOM, getFactory().encode(b.Room, typeof(Chat_Room)));
}else{
 // By this point the base fields are already in json, so a caller catching this holds a partly
 // filled object.
 throw new Exception("Property cannot be non-null: Chat_GetRoomResults.Room");
}
} // end encode()

} // end Chat_GetRoomResultsCodec
} // end package
