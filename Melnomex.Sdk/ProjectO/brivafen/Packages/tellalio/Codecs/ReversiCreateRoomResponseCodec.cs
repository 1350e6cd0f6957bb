/*
 * Handles ReversiCreateRoomResponse, tag "rm.roomCreated", the tag paired with "rm.createRoom".
 * After the RTPBody step it reads a required "cid" string and always writes it back.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiCreateRoomResponseCodec : CodecSupport {


  public const string CID = "cid";

  public ReversiCreateRoomResponseCodec()
  : base("rm.roomCreated", typeof(ReversiCreateRoomResponse))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiCreateRoomResponse _obj = (ReversiCreateRoomResponse)obj;

      _obj.Cid = json.getString(CID, true);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    // The body fields go into json before "cid" is added.
    factory.encode(obj, typeof(RTPBody), json);
      ReversiCreateRoomResponse _obj = (ReversiCreateRoomResponse)obj;

  
      json.putString(CID, _obj.Cid);
  
    }
  }
}
