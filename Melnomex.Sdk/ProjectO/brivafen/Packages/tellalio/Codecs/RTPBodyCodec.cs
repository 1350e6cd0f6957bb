/*
 * Handles RTPBody, tag "body", which holds only an optional API version under "_v". The version
 * stays null on decode when the key is absent and is written only when set. Many codecs in this
 * set call the factory with typeof(RTPBody) before their own fields.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class RTPBodyCodec : CodecSupport {


  public const string API_VERSION = "_v";

  public RTPBodyCodec()
  : base("body", typeof(RTPBody))
  {}


  public override void decode(JsonObject json, object obj)
  {
      RTPBody _obj = (RTPBody)obj;

    _obj.ApiVersion = json.getInt(API_VERSION);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      RTPBody _obj = (RTPBody)obj;

  
      if (_obj.ApiVersion != null)
      {
        json.putInt(API_VERSION, _obj.ApiVersion);
      }
  
    }
  }
}
