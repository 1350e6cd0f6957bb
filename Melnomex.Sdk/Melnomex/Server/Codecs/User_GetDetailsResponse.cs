using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response for "user.getDetails". The user object is decoded through the factory as
    /// UserDetails.
    /// </summary>
    public class User_GetDetailsResponseCodec : CodecSupport {
        // Constants:
        public const string USER = "user";

        // Constructor:
        public User_GetDetailsResponseCodec() : base("user.getDetailsResponse", typeof(User_GetDetailsResponse)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_GetDetailsResponse b = (User_GetDetailsResponse) obj;

            // Check if "user" value exists and is not null.
            if (json.has(USER) && json.get(USER) != null) {

                // Decode User:
                b.User = (UserDetails) getFactory().decode(json.getChild(USER), typeof(UserDetails));

            } else {
                // The user object must be present and not JSON null. UserDetails is a different
                // type from the UserChangeableDetails used in updateDetails.
                throw new System.Exception("Missing required field in encoding: User_GetDetailsResponse.User");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_GetDetailsResponse b = (User_GetDetailsResponse) obj;

            // Encode User:
            if (b.User != null) {
                // Written as a nested child object, which matches getChild on the decode side.
                json.put(USER, getFactory().encode(b.User, typeof(UserDetails)));
            } else {
                throw new System.Exception("Property cannot be non-null: User_GetDetailsResponse.User");
            }
        }
    }
}
