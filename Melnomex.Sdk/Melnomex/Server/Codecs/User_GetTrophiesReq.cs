using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user.getTrophies". Both fields are optional and may stay null.
    /// </summary>
    public class User_GetTrophiesReqCodec : CodecSupport {
        // Constants:
        public const string UID = "uid";
        public const string GID = "gid";

        // Constructor:
        public User_GetTrophiesReqCodec() : base("user.getTrophies", typeof(User_GetTrophiesReq)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_GetTrophiesReq b = (User_GetTrophiesReq) obj;
                b.Uid = json.getString(UID, false);
                b.Gid = json.getString(GID, false);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_GetTrophiesReq b = (User_GetTrophiesReq) obj;
            if (b.Uid != null) {
                json.putString(UID, b.Uid);
            }
            // Each null field is left out, so the two fields can be omitted independently.
            if (b.Gid != null) {
                json.putString(GID, b.Gid);
            }
        }
    }
}
