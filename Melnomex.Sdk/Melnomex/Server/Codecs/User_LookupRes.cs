using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user_details". The users map is decoded with each value as a UserSummary.
    /// </summary>
    public class User_LookupResCodec : CodecSupport {
        // Constants:
        public const string USERS = "users";

        // Constructor:
        public User_LookupResCodec() : base("user_details", typeof(User_LookupRes)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_LookupRes b = (User_LookupRes) obj;

            // Check if "users" value exists and is not null.
            if (json.has(USERS) && json.get(USERS) != null) {

                // Decode Users:
                b.Users = decodeMap<UserSummary>(json, USERS, typeof(UserSummary), true);

            } else {
                // The users map must be present and not JSON null.
                throw new System.Exception("Missing required value in encoding: User_LookupRes.Users");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_LookupRes b = (User_LookupRes) obj;

            // Encode Users:
            if (b.Users != null) {
                // Each map value is encoded as a UserSummary, mirroring decodeMap.
                json.put(USERS, encodeMap<UserSummary>(b.Users, typeof(UserSummary)));
            } else {
                throw new System.Exception("Property cannot be non-null: User_LookupRes.Users");
            }
        }
    }
}
