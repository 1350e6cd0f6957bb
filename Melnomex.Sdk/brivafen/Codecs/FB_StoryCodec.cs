using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FB_StoryCodec : CodecSupport {
      public const string ACTION = "action";
      public const string OBJECT = "object";
      public const string OBJECT_ID = "objectId";
    
      public FB_StoryCodec() : base("fb.story", typeof(FB_Story)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FB_Story msg = (FB_Story)obj;
        msg.Action = json.getString(ACTION, true);
        msg.Object = json.getString(OBJECT, true);
        // Only objectId is optional; encode leaves it out when null, while action and object are
        // always written.
        msg.ObjectId = json.getString(OBJECT_ID, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_Story msg = (FB_Story)obj;
          json.putString(ACTION, msg.Action);
          json.putString(OBJECT, msg.Object);
          if (msg.ObjectId != null) {
            json.putString(OBJECT_ID, msg.ObjectId);
          }
      }
    }
}
