using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_VerifyPaymentResCodec : CodecSupport {
      public const string VALID = "valid";
      public const string OID = "oid";
    
      public FB_VerifyPaymentResCodec() : base("fb.verifyPaymentRes", typeof(FB_VerifyPaymentRes)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        factory.decode(json, typeof(RTPBody), obj);
        FB_VerifyPaymentRes msg = (FB_VerifyPaymentRes)obj;
        // If getBoolean returns null, .Value throws InvalidOperationException rather than
        // defaulting Valid to false. oid is required too.
        msg.Valid = json.getBoolean(VALID, true).Value;
        msg.Oid = json.getString(OID, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          FB_VerifyPaymentRes msg = (FB_VerifyPaymentRes)obj;
          json.putBoolean(VALID, msg.Valid);
          json.putString(OID, msg.Oid);
      }
    }
}
