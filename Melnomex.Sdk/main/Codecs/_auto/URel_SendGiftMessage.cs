using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_SendGiftMessageCodec : Codec
    {
        public const String GIFT = "gift";

        /// <summary>
        /// The message name is "gift.received", which does not follow the class name.
        /// </summary>
        public URel_SendGiftMessageCodec() : base("gift.received", typeof(URel_SendGiftMessage))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_SendGiftMessage instance = (URel_SendGiftMessage) obj;
            // Gift must be present and non-null. Otherwise the exception is thrown and Json is not
            // stored.
            if (json.has(GIFT) && (json.get(GIFT, false) != null)) {
                instance.Gift = (UserGift) getFactory().decode(json.getChild(GIFT), typeof(UserGift));
            } else {
                throw new Exception("Missing required field in encoding: URel_SendGiftMessage.Gift");
            }

            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_SendGiftMessage instance = (URel_SendGiftMessage) obj;
            // A null Gift throws rather than being left out of the JSON.
            if (instance.Gift != null) {
                json.put(GIFT, getFactory().encode(instance.Gift, typeof(UserGift)));
            } else {
                throw new Exception("Property cannot be non-null: URel_SendGiftMessage.Gift");
            }
        }
    }
}
