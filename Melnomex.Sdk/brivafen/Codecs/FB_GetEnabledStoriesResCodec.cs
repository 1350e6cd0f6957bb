using Melnomex.Server.API;
using Melnomex.Server.Util;
using System;

namespace Melnomex.Server.Codecs {
    public class FB_GetEnabledStoriesResCodec : CodecSupport {
      public const string STORIES = "stories";
    
      public FB_GetEnabledStoriesResCodec() : base("fb.getEnabledStoriesRes", typeof(FB_GetEnabledStoriesRes)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FB_GetEnabledStoriesRes msg = (FB_GetEnabledStoriesRes)obj;
        // Stories must be present and non-null; otherwise decode throws before Json is set.
        if (json.has(STORIES) && json.get(STORIES, false) != null) {
          msg.Stories = decodeList<FB_Story>(json, STORIES, typeof(FB_Story), true);
        }
        else {
          throw new System.Exception("Missing required value in encoding: FB_GetEnabledStoriesRes.Stories");
        }
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_GetEnabledStoriesRes msg = (FB_GetEnabledStoriesRes)obj;
          // A null list throws rather than being skipped; an empty list is encoded normally.
          if (msg.Stories != null) {
            json.put(STORIES, encodeList<FB_Story>(msg.Stories, typeof(FB_Story)));
          }
          else {
            throw new System.Exception("Property cannot be non-null: FB_GetEnabledStoriesRes.Stories");
          }
      }
    }
}
