using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request for "user.updateDetails". The user object goes through the factory as
    /// UserChangeableDetails.
    /// </summary>
    public class User_UpdateDetailsCodec : CodecSupport {
        // Constants:
        public const string USER = "user";

        // Constructor:
        public User_UpdateDetailsCodec() : base("user.updateDetails", typeof(User_UpdateDetails)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_UpdateDetails b = (User_UpdateDetails) obj;

            // Check if "user" value exists and is not null.
            if (json.has(USER) && json.get(USER) != null) {

                // Decode User:
                b.User = (UserChangeableDetails) getFactory().decode(json.getChild(USER), typeof(UserChangeableDetails));

            } else {
                // The user object must be present and not JSON null.
                throw new System.Exception("Missing required field in encoding: User_UpdateDetails.User");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_UpdateDetails b = (User_UpdateDetails) obj;

            // Encode User:
            if (b.User != null) {
                // Written as a nested child object, which matches getChild on the decode side.
                json.put(USER, getFactory().encode(b.User, typeof(UserChangeableDetails)));
            } else {
                throw new System.Exception("Property cannot be non-null: User_UpdateDetails.User");
            }
        }
    }
}
