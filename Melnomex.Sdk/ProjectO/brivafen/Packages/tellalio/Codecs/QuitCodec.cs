/*
 * Handles Quit, tag "r.quit", which has no fields of its own. Decode and encode only pass the
 * object to the factory as an RTPBody, and decode then keeps the source json on it.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class QuitCodec : CodecSupport {


  public QuitCodec()
  : base("r.quit", typeof(Quit))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      Quit _obj = (Quit)obj;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      Quit _obj = (Quit)obj;

  
    }
  }
}
