using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_AcceptCodec : Codec
    {
        public const String UID = "uid";

        public const String RID = "rid";

        public URel_AcceptCodec() : base("urel.accept", typeof(URel_Accept))
        {
        }

        /// <summary>
        /// Uid and Rid are both read with the flag true, unlike URel_Revoke, where the same keys
        /// use false.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_Accept instance = (URel_Accept) obj;
            instance.Uid = json.getString(UID, true);
            instance.Rid = json.getString(RID, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_Accept instance = (URel_Accept) obj;
            // Both keys are always written, with no null checks.
            json.putString(UID, instance.Uid);
            json.putString(RID, instance.Rid);
        }
    }
}
