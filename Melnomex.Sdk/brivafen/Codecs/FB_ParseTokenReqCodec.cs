using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_ParseTokenReqCodec : CodecSupport {
      public const string TOKEN = "token";
    
      public FB_ParseTokenReqCodec() : base("fb.parseToken", typeof(FB_ParseTokenReq)) {
      }
    
      /// <summary>
      /// Unlike the long-lived token request, this one has no RTPBody step; only token is read, as
      /// required.
      /// </summary>
      public override void decode(JsonObject json, object obj) {
        FB_ParseTokenReq msg = (FB_ParseTokenReq)obj;
        msg.Token = json.getString(TOKEN, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_ParseTokenReq msg = (FB_ParseTokenReq)obj;
        json.putString(TOKEN, msg.Token);
      }
    }
}
