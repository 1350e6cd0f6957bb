/*
 * Handles ReversiCreateNewRoom, tag "rm.createRoom", which has no fields of its own. Both
 * directions only run the factory's RTPBody step on the object, and decode then stores the source
 * json on it.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiCreateNewRoomCodec : CodecSupport {


  public ReversiCreateNewRoomCodec()
  : base("rm.createRoom", typeof(ReversiCreateNewRoom))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiCreateNewRoom _obj = (ReversiCreateNewRoom)obj;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiCreateNewRoom _obj = (ReversiCreateNewRoom)obj;

  
    }
  }
}
