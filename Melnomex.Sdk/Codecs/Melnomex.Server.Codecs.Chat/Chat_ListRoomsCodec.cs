/*
 * Maps Chat_ListRooms under "chatm.listRooms", carrying one optional string, gid, beside the base
 * fields.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_ListRoomsCodec : CodecSupport  {
public const string GID = "gid";
// Constructor
public Chat_ListRoomsCodec()   : base("chatm.listRooms", typeof(Chat_ListRooms))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_ListRooms b = (Chat_ListRooms)obj;
b.Gid =  json.getString(GID, false);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_ListRooms b = (Chat_ListRooms)obj;
// A null gid writes no key, matching the false flag in decode, so a request without gid keeps that
// shape on a round trip.
if( b.Gid != null ){
 json.putString(GID, b.Gid);
}
} // end encode()

} // end Chat_ListRoomsCodec
} // end package
