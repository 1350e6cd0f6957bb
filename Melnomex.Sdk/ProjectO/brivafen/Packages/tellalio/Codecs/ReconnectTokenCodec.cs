/*
 * Handles ReconnectToken, tag "rtp.reconnect": a token string and an integer timeout. Both are
 * required on decode and always written. With no RTPBody step, no "_v" key is read or written.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReconnectTokenCodec : CodecSupport {


  public const string TOKEN = "token";
  public const string TIMEOUT = "timeout";

  public ReconnectTokenCodec()
  : base("rtp.reconnect", typeof(ReconnectToken))
  {}


  public override void decode(JsonObject json, object obj)
  {
      ReconnectToken _obj = (ReconnectToken)obj;

      _obj.Token = json.getString(TOKEN, true);
      // .Value throws when "timeout" is absent.
      _obj.Timeout = json.getInt(TIMEOUT, true).Value;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      ReconnectToken _obj = (ReconnectToken)obj;

  
      json.putString(TOKEN, _obj.Token);
  
  
      json.putInt(TIMEOUT, _obj.Timeout);
  
    }
  }
}
