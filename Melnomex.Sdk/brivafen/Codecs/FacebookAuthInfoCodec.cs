using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FacebookAuthInfoCodec : CodecSupport {
      public const string TOKEN = "token";
    
      public FacebookAuthInfoCodec() : base("_t_fbAuthInfo", typeof(FacebookAuthInfo)) {
      }
    
      /// <summary>
      /// There is no RTPBody step here; only token is read, with the required flag set.
      /// </summary>
      public override void decode(JsonObject json, object obj) {
        FacebookAuthInfo msg = (FacebookAuthInfo)obj;
        msg.Token = json.getString(TOKEN, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FacebookAuthInfo msg = (FacebookAuthInfo)obj;
        json.putString(TOKEN, msg.Token);
      }
    }
}
