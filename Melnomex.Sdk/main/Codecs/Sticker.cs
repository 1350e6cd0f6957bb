using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class StickerCodec : CodecSupport
    {
        public const String AID = "aid";

        /// <summary>
        /// Uses the name "slot.sticker". Unlike the soc.* codecs, it has no RTPBody part.
        /// </summary>
        public StickerCodec() : base("slot.sticker", typeof(Sticker))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            Sticker instance = (Sticker) obj;
            instance.Aid = json.getString(AID, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            // Aid is written unconditionally, paired with the flag true in decode.
            Sticker instance = (Sticker) obj;
            json.putString(AID, instance.Aid);
        }
    }
}
