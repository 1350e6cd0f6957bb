using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Carries only RTPBody fields; both methods delegate to the RTPBody codec and add nothing of
    /// their own.
    /// </summary>
    public class FB_InitPaymentReqCodec : CodecSupport {
      public FB_InitPaymentReqCodec() : base("fb.initPaymentReq", typeof(FB_InitPaymentReq)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        factory.decode(json, typeof(RTPBody), obj);
        FB_InitPaymentReq msg = (FB_InitPaymentReq)obj;
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          FB_InitPaymentReq msg = (FB_InitPaymentReq)obj;
      }
    }
}
