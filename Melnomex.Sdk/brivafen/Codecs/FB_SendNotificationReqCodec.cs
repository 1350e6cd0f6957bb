using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class FB_SendNotificationReqCodec : CodecSupport {
      public const string TPL = "tpl";
      public const string PROPS = "props";
    
      public FB_SendNotificationReqCodec() : base("fb.sendNotification", typeof(FB_SendNotificationReq)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FB_SendNotificationReq msg = (FB_SendNotificationReq)obj;
        // tpl is required, while props is read as optional.
        msg.Tpl = json.getString(TPL, true);
        msg.Props = (Dictionary<string, object>)json.get(PROPS, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_SendNotificationReq msg = (FB_SendNotificationReq)obj;
        json.putString(TPL, msg.Tpl);
        // Props is put even when null, unlike the optional fields that other codecs skip.
        json.put(PROPS, msg.Props);
      }
    }
}
