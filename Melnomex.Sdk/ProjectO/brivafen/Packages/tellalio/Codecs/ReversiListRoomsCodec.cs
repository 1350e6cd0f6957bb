/*
 * Handles ReversiListRooms, tag "rm.listRooms", a message with nothing beyond the RTPBody part,
 * which both directions hand to the factory. The result side uses the "rm.rooms" tag in
 * ReversiListRoomsResponseCodec.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiListRoomsCodec : CodecSupport {



  public ReversiListRoomsCodec()
  : base("rm.listRooms", typeof(ReversiListRooms))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiListRooms _obj = (ReversiListRooms)obj;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiListRooms _obj = (ReversiListRooms)obj;

  
    }
  }
}
