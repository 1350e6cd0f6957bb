using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response for "user.updateDetails". Ok is required on decode and always written on encode.
    /// </summary>
    public class User_UpdateDetailsResponseCodec : CodecSupport {
        // Constants:
        public const string OK = "ok";

        // Constructor:
        public User_UpdateDetailsResponseCodec() : base("user.updateDetailsResponse", typeof(User_UpdateDetailsResponse)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_UpdateDetailsResponse b = (User_UpdateDetailsResponse) obj;
                // .Value throws InvalidOperationException if getBoolean yields no value for "ok".
                b.Ok = json.getBoolean(OK, true).Value;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_UpdateDetailsResponse b = (User_UpdateDetailsResponse) obj;
            json.putBoolean(OK, b.Ok);
        }
    }
}
