using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Body for "user.unblockUser". The RTPBody fields are decoded before the unblock fields.
    /// </summary>
    public class User_UnblockUserCodec : CodecSupport {
        // Constants:
        public const string UNBLOCKER = "unblocker";
        public const string UNBLOCKEE = "unblockee";

        // Constructor:
        public User_UnblockUserCodec() : base("user.unblockUser", typeof(User_UnblockUser)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(RTPBody), obj);

            User_UnblockUser b = (User_UnblockUser) obj;
                // Unblocker may be absent and stay null; Unblockee must be present, and encode
                // always writes it.
                b.Unblocker = json.getString(UNBLOCKER, false);
                b.Unblockee = json.getString(UNBLOCKEE, true);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Encode Base Type
            factory.encode(obj, typeof(RTPBody), json);

            User_UnblockUser b = (User_UnblockUser) obj;
            // When Unblocker is null the key is left out of the output.
            if (b.Unblocker != null) {
                json.putString(UNBLOCKER, b.Unblocker);
            }
            json.putString(UNBLOCKEE, b.Unblockee);
        }
    }
}
