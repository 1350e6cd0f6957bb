using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Email and Verified are both required on decode, and encode always writes both.
    /// </summary>
    public class User_EmailCodec : CodecSupport {
        // Constants:
        public const string EMAIL = "email";
        public const string VERIFIED = "verified";

        // Constructor:
        public User_EmailCodec() : base("user.email", typeof(User_Email)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_Email b = (User_Email) obj;
                b.Email = json.getString(EMAIL, true);
                // .Value on the nullable result throws InvalidOperationException if no value comes
                // back.
                b.Verified = json.getBoolean(VERIFIED, true).Value;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_Email b = (User_Email) obj;
            json.putString(EMAIL, b.Email);
            json.putBoolean(VERIFIED, b.Verified);
        }
    }
}
