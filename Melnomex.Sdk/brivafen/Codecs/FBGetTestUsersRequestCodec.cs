using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields of its own: decode keeps only the raw JSON and encode writes nothing.
    /// </summary>
    public class FBGetTestUsersRequestCodec : CodecSupport {
      public FBGetTestUsersRequestCodec() : base("_d_getTestUsers", typeof(FBGetTestUsersRequest)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FBGetTestUsersRequest msg = (FBGetTestUsersRequest)obj;
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FBGetTestUsersRequest msg = (FBGetTestUsersRequest)obj;
      }
    }
}
