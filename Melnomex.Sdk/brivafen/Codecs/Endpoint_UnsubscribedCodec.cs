using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class Endpoint_UnsubscribedCodec : CodecSupport {
      public const string TOPIC = "topic";
      public const string CID = "cid";
    
      public Endpoint_UnsubscribedCodec() : base("$.unsubscribed", typeof(Endpoint_Unsubscribed)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        // RTPBody fields are decoded into the same object before topic and cid, just as encode
        // writes them first.
        factory.decode(json, typeof(RTPBody), obj);
        Endpoint_Unsubscribed msg = (Endpoint_Unsubscribed)obj;
        msg.Topic = json.getString(TOPIC, true);
        // Both topic and cid are read with the required flag set.
        msg.Cid = json.getString(CID, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          Endpoint_Unsubscribed msg = (Endpoint_Unsubscribed)obj;
        json.putString(TOPIC, msg.Topic);
        json.putString(CID, msg.Cid);
      }
    }
}
