using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields: decode keeps only the raw JSON, and encode writes nothing.
    /// </summary>
    public class User_GetEmailCodec : CodecSupport {
        // Constants:

        // Constructor:
        public User_GetEmailCodec() : base("user.getEmail", typeof(User_GetEmail)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_GetEmail b = (User_GetEmail) obj;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_GetEmail b = (User_GetEmail) obj;
        }
    }
}
