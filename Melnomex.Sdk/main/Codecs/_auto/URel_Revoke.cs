using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_RevokeCodec : Codec
    {
        public const String UID = "uid";

        public const String RID = "rid";

        public URel_RevokeCodec() : base("urel.revoke", typeof(URel_Revoke))
        {
        }

        /// <summary>
        /// Unlike URel_Accept, Uid and Rid are both read with the flag false, so either may be
        /// missing.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_Revoke instance = (URel_Revoke) obj;
            instance.Uid = json.getString(UID, false);
            instance.Rid = json.getString(RID, false);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_Revoke instance = (URel_Revoke) obj;
            // Each key is written only when non-null, so an instance with neither set encodes to
            // no keys.
            if (instance.Uid != null)
            {
                json.putString(UID, instance.Uid);
            }

            if (instance.Rid != null)
            {
                json.putString(RID, instance.Rid);
            }
        }
    }
}
