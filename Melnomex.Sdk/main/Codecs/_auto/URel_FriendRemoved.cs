using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_FriendRemovedCodec : Codec
    {
        public const String UID = "uid";

        /// <summary>
        /// Differs from URel_FriendAddedCodec only in its message name and target type, since the
        /// uid key is the same.
        /// </summary>
        public URel_FriendRemovedCodec() : base("urel.friendRemoved", typeof(URel_FriendRemoved))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_FriendRemoved instance = (URel_FriendRemoved) obj;
            instance.Uid = json.getString(UID, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_FriendRemoved instance = (URel_FriendRemoved) obj;
            // Uid is written without a null check, matching the flag true in decode.
            json.putString(UID, instance.Uid);
        }
    }
}
