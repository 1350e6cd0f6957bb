using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_CollectGiftMessageCodec : Codec
    {
        public const String UID = "uid";

        public const String STATE = "state";

        /// <summary>
        /// The message name is "gift.collect", which does not follow the class name.
        /// </summary>
        public URel_CollectGiftMessageCodec() : base("gift.collect", typeof(URel_CollectGiftMessage))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_CollectGiftMessage instance = (URel_CollectGiftMessage) obj;
            instance.Uid = json.getString(UID, true);
            // State uses the flag false and is written only when non-null. Uid is read with true
            // and always written.
            instance.State = json.getString(STATE, false);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_CollectGiftMessage instance = (URel_CollectGiftMessage) obj;
            json.putString(UID, instance.Uid);
            if (instance.State != null)
            {
                json.putString(STATE, instance.State);
            }
        }
    }
}
