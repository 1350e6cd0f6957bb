using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_FriendAddedCodec : Codec
    {
        public const String UID = "uid";

        public URel_FriendAddedCodec() : base("urel.friendAdded", typeof(URel_FriendAdded))
        {
        }

        /// <summary>
        /// Reads a single Uid with the flag true. There is no RTPBody part, unlike
        /// soc.personJoined.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_FriendAdded instance = (URel_FriendAdded) obj;
            instance.Uid = json.getString(UID, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_FriendAdded instance = (URel_FriendAdded) obj;
            // Uid is written without a null check.
            json.putString(UID, instance.Uid);
        }
    }
}
