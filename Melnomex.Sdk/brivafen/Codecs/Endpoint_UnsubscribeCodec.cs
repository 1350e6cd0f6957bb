using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class Endpoint_UnsubscribeCodec : CodecSupport {
      public const string TOPIC = "topic";
    
      public Endpoint_UnsubscribeCodec() : base("$.unsubscribe", typeof(Endpoint_Unsubscribe)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        // Reads the RTPBody fields from the same JSON into obj first; encode writes them in the
        // same order.
        factory.decode(json, typeof(RTPBody), obj);
        Endpoint_Unsubscribe msg = (Endpoint_Unsubscribe)obj;
        msg.Topic = json.getString(TOPIC, true);
    
        // Set only after every field above decoded without throwing.
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          Endpoint_Unsubscribe msg = (Endpoint_Unsubscribe)obj;
        json.putString(TOPIC, msg.Topic);
      }
    }
}
