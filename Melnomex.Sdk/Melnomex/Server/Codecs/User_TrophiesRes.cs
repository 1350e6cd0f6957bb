using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user.trophies". Uid and trophies are required, and Gid is optional.
    /// </summary>
    public class User_TrophiesResCodec : CodecSupport {
        // Constants:
        public const string UID = "uid";
        public const string GID = "gid";
        public const string TROPHIES = "trophies";

        // Constructor:
        public User_TrophiesResCodec() : base("user.trophies", typeof(User_TrophiesRes)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Trophies is kept as the raw list from JSON, with no per-element decoding. The cast
            // throws if the value is not a List<Object>.
            User_TrophiesRes b = (User_TrophiesRes) obj;
                b.Uid = json.getString(UID, true);
                b.Gid = json.getString(GID, false);

            // Check if "trophies" value exists and is not null.
            if (json.has(TROPHIES) && json.get(TROPHIES) != null) {

                // Decode Trophies:
                b.Trophies = (List<Object>) json.get(TROPHIES);

            } else {
                throw new System.Exception("Missing required value in encoding: User_TrophiesRes.Trophies");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_TrophiesRes b = (User_TrophiesRes) obj;
            json.putString(UID, b.Uid);
            // Gid is left out when null; Uid and Trophies are always written.
            if (b.Gid != null) {
                json.putString(GID, b.Gid);
            }

            // Encode Trophies:
            json.put(TROPHIES, b.Trophies);
        }
    }
}
