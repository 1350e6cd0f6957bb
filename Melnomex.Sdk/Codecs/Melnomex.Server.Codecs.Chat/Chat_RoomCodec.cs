/*
 * Maps a Chat_Room value under "chat.roomDetail", the nested form that Chat_GetRoomResultsCodec
 * and Chat_JoinedCodec pass through the factory. Unlike the message codecs here, it skips the
 * RTPBody step. Cid is required, props and users are required maps decoded per entry, and settings
 * and stats pass through as raw dictionaries.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using System;
using System.Collections.Generic;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_RoomCodec : CodecSupport  {
public const string CID = "cid";
public const string PROPS = "props";
public const string USERS = "users";
public const string SETTINGS = "settings";
public const string STATS = "stats";
// Constructor
public Chat_RoomCodec()   : base("chat.roomDetail", typeof(Chat_Room))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
Chat_Room b = (Chat_Room)obj;
b.Cid =  json.getString(CID, true);
if( json.has(PROPS) && json.get(PROPS, false) != null ){
// Props entries decode as strings, and users entries below decode as Chat_User objects, through
// decodeMap.
b.Props = decodeMap<string>(json, PROPS, typeof(string),true);
}else{
 throw new Exception("Missing required value in encoding: Chat_Room.Props");
}
if( json.has(USERS) && json.get(USERS, false) != null ){
b.Users = decodeMap<Chat_User>(json, USERS, typeof(Chat_User),true);
}else{
 throw new Exception("Missing required value in encoding: Chat_Room.Users");
}
// These raw casts yield null when get returns null, and encode writes them back only when
// non-null.
b.Settings = (Dictionary<string, object>)json.get(SETTINGS, false);
b.Stats = (Dictionary<string, object>)json.get(STATS, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
Chat_Room b = (Chat_Room)obj;
json.putString(CID, b.Cid);
if( b.Props != null ){
 json.put(PROPS, encodeMap<string>(b.Props, typeof(string)));
}else{
 // Keys put before this throw, such as cid, stay in json.
 throw new Exception("Property cannot be non-null: Chat_Room.Props");
}
if( b.Users != null ){
 json.put(USERS, encodeMap<Chat_User>(b.Users, typeof(Chat_User)));
}else{
 throw new Exception("Property cannot be non-null: Chat_Room.Users");
}
if( b.Settings != null ){
 json.put(SETTINGS, b.Settings);
}
if( b.Stats != null ){
 json.put(STATS, b.Stats);
}
} // end encode()

} // end Chat_RoomCodec
} // end package
