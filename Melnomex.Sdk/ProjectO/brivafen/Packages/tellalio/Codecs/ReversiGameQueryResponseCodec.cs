/*
 * Handles ReversiGameQueryResponse, tag "rm.game", which after the RTPBody step holds a single
 * required "state" field. Here state is a string, while ReversiGameInfoCodec reads its "state" as
 * an integer, so the two are not interchangeable.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiGameQueryResponseCodec : CodecSupport {


  public const string STATE = "state";

  public ReversiGameQueryResponseCodec()
  : base("rm.game", typeof(ReversiGameQueryResponse))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiGameQueryResponse _obj = (ReversiGameQueryResponse)obj;

      _obj.State = json.getString(STATE, true);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiGameQueryResponse _obj = (ReversiGameQueryResponse)obj;

  
      json.putString(STATE, _obj.State);
  
    }
  }
}
