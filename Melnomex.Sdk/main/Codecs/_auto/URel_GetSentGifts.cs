using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_GetSentGiftsCodec : Codec
    {
        public URel_GetSentGiftsCodec() : base("gifts.getSentGifts", typeof(URel_GetSentGifts))
        {
        }

        /// <summary>
        /// A field-less request, so decode only attaches the raw JSON.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_GetSentGifts instance = (URel_GetSentGifts) obj;
            instance.Json = json;
        }

        /// <summary>
        /// Adds no keys. The cast fails for anything but URel_GetSentGifts.
        /// </summary>
        public override void encode(Object obj, JsonObject json)
        {
            URel_GetSentGifts instance = (URel_GetSentGifts) obj;
        }
    }
}
