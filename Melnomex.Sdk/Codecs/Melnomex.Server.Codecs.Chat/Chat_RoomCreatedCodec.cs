/*
 * Maps Chat_RoomCreated under "chatm.roomCreated", carrying one string, cid, decoded with the flag
 * true and written unconditionally.
 */
#pragma warning disable 108, 114, 219, 649, 936, 1591
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_RoomCreatedCodec : CodecSupport  {
public const string CID = "cid";
// Constructor
public Chat_RoomCreatedCodec()   : base("chatm.roomCreated", typeof(Chat_RoomCreated))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
factory.decode(json, typeof(RTPBody), obj);
Chat_RoomCreated b = (Chat_RoomCreated)obj;
b.Cid =  json.getString(CID, true);
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
factory.encode(obj, typeof(RTPBody), json);
Chat_RoomCreated b = (Chat_RoomCreated)obj;
// Cid is written whatever it holds, with no null check, unlike the optional fields of other codecs
// here.
json.putString(CID, b.Cid);
} // end encode()

} // end Chat_RoomCreatedCodec
} // end package
