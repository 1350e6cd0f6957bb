/*
 * Handles ReversiJoinResponse, tag "r.joined", which after the RTPBody step carries one optional
 * "youAre" string.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiJoinResponseCodec : CodecSupport {


  public const string YOU_ARE = "youAre";

  public ReversiJoinResponseCodec()
  : base("r.joined", typeof(ReversiJoinResponse))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiJoinResponse _obj = (ReversiJoinResponse)obj;

      // Read without the required flag: an absent key gives null, and encode then writes no
      // "youAre" key.
      _obj.YouAre = json.getString(YOU_ARE);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiJoinResponse _obj = (ReversiJoinResponse)obj;

  
      if (_obj.YouAre != null)
      {
        json.putString(YOU_ARE, _obj.YouAre);
      }
  
    }
  }
}
