/*
 * Handles ReversiGameQuery, tag "rm.game?", which names one game by its required "gid" string.
 * ReversiGameQueryResponseCodec uses the same tag without the question mark.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiGameQueryCodec : CodecSupport {


  public const string GID = "gid";

  public ReversiGameQueryCodec()
  : base("rm.game?", typeof(ReversiGameQuery))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiGameQuery _obj = (ReversiGameQuery)obj;

      _obj.Gid = json.getString(GID, true);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    // RTPBody fields are written into json first, then "gid".
    factory.encode(obj, typeof(RTPBody), json);
      ReversiGameQuery _obj = (ReversiGameQuery)obj;

  
      json.putString(GID, _obj.Gid);
  
    }
  }
}
