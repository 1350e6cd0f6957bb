using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_GetLongLivedTokenReqCodec : CodecSupport {
      public const string TOKEN = "token";
    
      public FB_GetLongLivedTokenReqCodec() : base("fb.getLongLivedTokenReq", typeof(FB_GetLongLivedTokenReq)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        // RTPBody fields come first in both decode and encode, ahead of the token field.
        factory.decode(json, typeof(RTPBody), obj);
        FB_GetLongLivedTokenReq msg = (FB_GetLongLivedTokenReq)obj;
        // The token is read with the required flag set.
        msg.Token = json.getString(TOKEN, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          FB_GetLongLivedTokenReq msg = (FB_GetLongLivedTokenReq)obj;
        json.putString(TOKEN, msg.Token);
      }
    }
}
