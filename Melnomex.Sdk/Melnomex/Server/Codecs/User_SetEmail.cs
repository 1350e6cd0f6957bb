using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request for "user.setEmail". The only field, Email, is required on decode and always
    /// written.
    /// </summary>
    public class User_SetEmailCodec : CodecSupport {
        // Constants:
        public const string EMAIL = "email";

        // Constructor:
        public User_SetEmailCodec() : base("user.setEmail", typeof(User_SetEmail)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_SetEmail b = (User_SetEmail) obj;
                b.Email = json.getString(EMAIL, true);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_SetEmail b = (User_SetEmail) obj;
            json.putString(EMAIL, b.Email);
        }
    }
}
