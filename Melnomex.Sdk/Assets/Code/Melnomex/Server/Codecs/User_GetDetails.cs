using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields: decode keeps only the raw JSON, and encode adds nothing.
    /// </summary>
    public class User_GetDetailsCodec : CodecSupport {
        // Constants:

        // Constructor:
        public User_GetDetailsCodec() : base("user.getDetails", typeof(User_GetDetails)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_GetDetails b = (User_GetDetails) obj;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_GetDetails b = (User_GetDetails) obj;
        }
    }
}
