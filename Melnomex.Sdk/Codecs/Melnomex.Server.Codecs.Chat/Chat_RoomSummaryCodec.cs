#pragma warning disable 108, 114, 219, 649, 936, 1591
using System.Collections.Generic;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
namespace Melnomex.Server.Codecs.Chat {
public class Chat_RoomSummaryCodec : CodecSupport  {
// Constructor
public Chat_RoomSummaryCodec()   : base("chatm.roomSummary", typeof(Chat_RoomSummary))  { 
}

// DECODER
public override void decode(JsonObject json, object obj){
// There is no RTPBody step. Every top-level key except "_t" goes into Props, overwriting
// same-named entries, so Props must already be non-null.
Chat_RoomSummary b = (Chat_RoomSummary)obj;
// For unknown fields (not "_t"), add as props
var map = json.getValue();
foreach( string key in map.Keys ){
 if( key == "_t" ){ continue; }
 b.Props [key] = map [key];
}
b.Json = json;
} // end decode()

//ENCODER
public override void encode(object obj, JsonObject json){
Chat_RoomSummary b = (Chat_RoomSummary)obj;
// Copy all entries from props to json
foreach( KeyValuePair<string, object> kvp in b.Props ){
 // "_t" is skipped here too, so a Props entry named "_t" never reaches the json.
 if( kvp.Key == "_t" ){ continue; }
 json.put(kvp.Key, kvp.Value);
}
} // end encode()

} // end Chat_RoomSummaryCodec
} // end package
