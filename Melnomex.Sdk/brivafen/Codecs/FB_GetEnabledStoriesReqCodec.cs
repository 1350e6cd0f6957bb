using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields of its own: decode keeps only the raw JSON and encode writes nothing.
    /// </summary>
    public class FB_GetEnabledStoriesReqCodec : CodecSupport {
      public FB_GetEnabledStoriesReqCodec() : base("fb.getEnabledStories", typeof(FB_GetEnabledStoriesReq)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FB_GetEnabledStoriesReq msg = (FB_GetEnabledStoriesReq)obj;
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_GetEnabledStoriesReq msg = (FB_GetEnabledStoriesReq)obj;
      }
    }
}
