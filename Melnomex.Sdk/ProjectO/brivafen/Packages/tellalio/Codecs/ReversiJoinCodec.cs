/*
 * Handles ReversiJoin, tag "r.join", which has no fields of its own. Decode and encode hand the
 * object to the factory as an RTPBody, and decode then keeps the source json on it.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiJoinCodec : CodecSupport {



  public ReversiJoinCodec()
  : base("r.join", typeof(ReversiJoin))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiJoin _obj = (ReversiJoin)obj;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiJoin _obj = (ReversiJoin)obj;

  
    }
  }
}
