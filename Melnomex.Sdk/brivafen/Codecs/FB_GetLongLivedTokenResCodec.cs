using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_GetLongLivedTokenResCodec : CodecSupport {
      public const string TOKEN = "token";
    
      public FB_GetLongLivedTokenResCodec() : base("fb.getLongLivedTokenRes", typeof(FB_GetLongLivedTokenRes)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        // Shared RTPBody fields are decoded into obj before the token, and encode writes them in
        // the same order.
        factory.decode(json, typeof(RTPBody), obj);
        FB_GetLongLivedTokenRes msg = (FB_GetLongLivedTokenRes)obj;
        // Read with the required flag set.
        msg.Token = json.getString(TOKEN, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          FB_GetLongLivedTokenRes msg = (FB_GetLongLivedTokenRes)obj;
        json.putString(TOKEN, msg.Token);
      }
    }
}
