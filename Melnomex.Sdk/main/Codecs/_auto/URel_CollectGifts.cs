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
    public class URel_CollectGiftsCodec : Codec
    {
        public const String UIDS = "uids";

        public URel_CollectGiftsCodec() : base("gifts.collectGifts", typeof(URel_CollectGifts))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_CollectGifts instance = (URel_CollectGifts) obj;
            // A key that is present but holds null counts as missing and throws.
            if (json.has(UIDS) && (json.get(UIDS, false) != null)) {
                // This is a direct cast, so the value must already be a List<Object>, otherwise
                // InvalidCastException is thrown. Elements keep whatever types the JSON layer
                // produced.
                instance.Uids = (List<Object>) json.get(UIDS, false);
            } else {
                throw new Exception("Missing required value in encoding: URel_CollectGifts.Uids");
            }

            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_CollectGifts instance = (URel_CollectGifts) obj;
            json.put(UIDS, instance.Uids);
        }
    }
}
