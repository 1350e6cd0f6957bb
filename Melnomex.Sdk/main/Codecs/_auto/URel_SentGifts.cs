using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_SentGiftsCodec : Codec
    {
        public const String RESULTS = "results";

        public URel_SentGiftsCodec() : base("gifts.sentGifts", typeof(URel_SentGifts))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_SentGifts instance = (URel_SentGifts) obj;
            // A present key with a null value counts as missing. The check needs both the key and
            // a non-null value before the list is decoded as UserGift items.
            if (json.has(RESULTS) && (json.get(RESULTS, false) != null)) {
                instance.Results = this.decodeList<UserGift>(json, RESULTS, typeof(UserGift), true);
            } else {
                throw new Exception("Missing required value in encoding: URel_SentGifts.Results");
            }

            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_SentGifts instance = (URel_SentGifts) obj;
            // Results must be set, even to an empty list, or encoding throws.
            if (instance.Results != null) {
                json.put(RESULTS, this.encodeList<UserGift>(instance.Results, typeof(UserGift)));
            } else {
                throw new Exception("Property cannot be non-null: URel_SentGifts.Results");
            }
        }
    }
}
