using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Body for "user.blockUser". The RTPBody fields are decoded before the block fields.
    /// </summary>
    public class User_BlockUserCodec : CodecSupport {
        // Constants:
        public const string BLOCKER = "blocker";
        public const string BLOCKEE = "blockee";

        // Constructor:
        public User_BlockUserCodec() : base("user.blockUser", typeof(User_BlockUser)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(RTPBody), obj);

            User_BlockUser b = (User_BlockUser) obj;
                // Blocker may be absent and stay null; Blockee must be present, and encode always
                // writes it.
                b.Blocker = json.getString(BLOCKER, false);
                b.Blockee = json.getString(BLOCKEE, true);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Encode Base Type
            factory.encode(obj, typeof(RTPBody), json);

            User_BlockUser b = (User_BlockUser) obj;
            // When Blocker is null the key is left out of the output.
            if (b.Blocker != null) {
                json.putString(BLOCKER, b.Blocker);
            }
            json.putString(BLOCKEE, b.Blockee);
        }
    }
}
