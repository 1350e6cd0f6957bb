/*
 * Maps Chat_Joined under "chat.joined". Its one required field, room, is a nested Chat_Room
 * decoded and encoded through the factory, as in Chat_GetRoomResultsCodec.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_JoinedCodec : CodecSupport  {
public const string ROOM = "room";
// Constructor
public Chat_JoinedCodec()   : base("chat.joined", typeof(Chat_Joined))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_Joined b = (Chat_Joined)obj;
// A missing room key and a room key holding null both end in the throw below.
if( json.has(ROOM) && json.get(ROOM, false) != null ){
 b.Room = (Chat_Room)getFactory().decode(json.getChild(ROOM), typeof(Chat_Room));
}else{
 throw new Exception("Missing required field in encoding: Chat_Joined.Room");
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_Joined b = (Chat_Joined)obj;
if( b.Room != null ){
 // The nested encode result becomes the room value, so Chat_RoomCodec's null checks on props and
 // users can throw from here too.
 json.put(ROOM, getFactory().encode(b.Room, typeof(Chat_Room)));
}else{
 throw new Exception("Property cannot be non-null: Chat_Joined.Room");
}
} // end encode()

} // end Chat_JoinedCodec
} // end package
