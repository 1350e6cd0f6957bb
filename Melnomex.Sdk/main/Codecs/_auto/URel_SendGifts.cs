using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_SendGiftsCodec : Codec
    {
        public const String TYPE = "type";

        public const String UIDS = "uids";

        public URel_SendGiftsCodec() : base("gifts.sendGifts", typeof(URel_SendGifts))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_SendGifts instance = (URel_SendGifts) obj;
            // Type is read first, with the flag true, before the Uids check runs.
            instance.Type = json.getString(TYPE, true);
            if (json.has(UIDS) && (json.get(UIDS, false) != null)) {
                // This is a direct cast to List<Object>, so any other value type throws
                // InvalidCastException.
                instance.Uids = (List<Object>) json.get(UIDS, false);
            } else {
                throw new Exception("Missing required value in encoding: URel_SendGifts.Uids");
            }

            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_SendGifts instance = (URel_SendGifts) obj;
            // Both keys are written without null checks.
            json.putString(TYPE, instance.Type);
            json.put(UIDS, instance.Uids);
        }
    }
}
