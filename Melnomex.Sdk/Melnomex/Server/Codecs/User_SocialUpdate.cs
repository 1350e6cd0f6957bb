using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Carries only the RTPBody fields; decode and encode both hand off entirely to the RTPBody
    /// codec.
    /// </summary>
    public class User_SocialUpdateCodec : CodecSupport {
        // Constants:

        // Constructor:
        public User_SocialUpdateCodec() : base("user.socialUpdate", typeof(User_SocialUpdate)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(RTPBody), obj);

            User_SocialUpdate b = (User_SocialUpdate) obj;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Encode Base Type
            factory.encode(obj, typeof(RTPBody), json);
            User_SocialUpdate b = (User_SocialUpdate) obj;
        }
    }
}
