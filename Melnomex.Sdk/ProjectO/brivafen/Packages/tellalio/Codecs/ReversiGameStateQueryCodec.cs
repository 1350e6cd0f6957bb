/*
 * Handles ReversiGameStateQuery, tag "r.gameState?", which is ReversiGameStateCodec's tag plus a
 * question mark. It has no fields of its own: both directions only run the factory's RTPBody step,
 * and decode keeps the source json.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiGameStateQueryCodec : CodecSupport {



  public ReversiGameStateQueryCodec()
  : base("r.gameState?", typeof(ReversiGameStateQuery))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiGameStateQuery _obj = (ReversiGameStateQuery)obj;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiGameStateQuery _obj = (ReversiGameStateQuery)obj;

  
    }
  }
}
