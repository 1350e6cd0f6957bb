using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request for "user.getBlockedUsers". Its only field, Uid, is optional and may stay null.
    /// </summary>
    public class User_GetBlockedUsersCodec : CodecSupport {
        // Constants:
        public const string UID = "uid";

        // Constructor:
        public User_GetBlockedUsersCodec() : base("user.getBlockedUsers", typeof(User_GetBlockedUsers)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(RTPBody), obj);

            User_GetBlockedUsers b = (User_GetBlockedUsers) obj;
                b.Uid = json.getString(UID, false);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Encode Base Type
            factory.encode(obj, typeof(RTPBody), json);

            User_GetBlockedUsers b = (User_GetBlockedUsers) obj;
            // A null Uid leaves the key out, which decodes back to null.
            if (b.Uid != null) {
                json.putString(UID, b.Uid);
            }
        }
    }
}
