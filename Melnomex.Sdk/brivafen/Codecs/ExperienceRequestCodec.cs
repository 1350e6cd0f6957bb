using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Has no fields of its own: decode keeps only the raw JSON and encode writes nothing.
    /// </summary>
    public class ExperienceRequestCodec : CodecSupport {
      public ExperienceRequestCodec() : base("getExperience", typeof(ExperienceRequest)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        ExperienceRequest msg = (ExperienceRequest)obj;
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          ExperienceRequest msg = (ExperienceRequest)obj;
      }
    }
}
