using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class FB_VerifyPaymentReqCodec : CodecSupport {
      public const string DATA = "data";
    
      public FB_VerifyPaymentReqCodec() : base("fb.verifyPaymentReq", typeof(FB_VerifyPaymentReq)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        factory.decode(json, typeof(RTPBody), obj);
        FB_VerifyPaymentReq msg = (FB_VerifyPaymentReq)obj;
        // data is optional on decode, and a non-dictionary value makes the cast throw; encode puts
        // Data even when null.
        msg.Data = (Dictionary<string, object>)json.get(DATA, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          FB_VerifyPaymentReq msg = (FB_VerifyPaymentReq)obj;
        json.put(DATA, msg.Data);
      }
    }
}
