using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_InitPaymentResCodec : CodecSupport {
      public const string OID = "oid";
    
      public FB_InitPaymentResCodec() : base("fb.initPaymentRes", typeof(FB_InitPaymentRes)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        // RTPBody fields are decoded first, then the required oid, and encode writes them in the
        // same order.
        factory.decode(json, typeof(RTPBody), obj);
        FB_InitPaymentRes msg = (FB_InitPaymentRes)obj;
        msg.Oid = json.getString(OID, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          FB_InitPaymentRes msg = (FB_InitPaymentRes)obj;
        json.putString(OID, msg.Oid);
      }
    }
}
