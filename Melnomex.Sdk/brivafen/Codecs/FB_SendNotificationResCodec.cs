using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_SendNotificationResCodec : CodecSupport {
      public const string STATUS = "status";
    
      public FB_SendNotificationResCodec() : base("fb.sendNotificationRes", typeof(FB_SendNotificationRes)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FB_SendNotificationRes msg = (FB_SendNotificationRes)obj;
        // status is read as required and encode always writes it, so a null Status reaches
        // putString.
        msg.Status = json.getString(STATUS, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_SendNotificationRes msg = (FB_SendNotificationRes)obj;
        json.putString(STATUS, msg.Status);
      }
    }
}
