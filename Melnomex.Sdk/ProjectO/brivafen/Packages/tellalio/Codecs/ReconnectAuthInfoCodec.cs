/*
 * Handles ReconnectAuthInfo, tag "_t_reconnectAuthInfo": a token and a "cid" string. Both are read
 * with the required form of getString and both are written on every encode. It has no RTPBody
 * step.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReconnectAuthInfoCodec : CodecSupport {


  public const string TOKEN = "token";
  public const string CID = "cid";

  public ReconnectAuthInfoCodec()
  : base("_t_reconnectAuthInfo", typeof(ReconnectAuthInfo))
  {}


  public override void decode(JsonObject json, object obj)
  {
      ReconnectAuthInfo _obj = (ReconnectAuthInfo)obj;

      _obj.Token = json.getString(TOKEN, true);
      _obj.Cid = json.getString(CID, true);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      ReconnectAuthInfo _obj = (ReconnectAuthInfo)obj;

  
      json.putString(TOKEN, _obj.Token);
  
  
      json.putString(CID, _obj.Cid);
  
    }
  }
}
