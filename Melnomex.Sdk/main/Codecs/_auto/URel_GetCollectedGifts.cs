using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_GetCollectedGiftsCodec : Codec
    {
        public URel_GetCollectedGiftsCodec() : base("gifts.getCollectedGifts", typeof(URel_GetCollectedGifts))
        {
        }

        /// <summary>
        /// The request carries no fields, so only the raw JSON is kept.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_GetCollectedGifts instance = (URel_GetCollectedGifts) obj;
            instance.Json = json;
        }

        /// <summary>
        /// Writes nothing. The cast still throws InvalidCastException for any other type.
        /// </summary>
        public override void encode(Object obj, JsonObject json)
        {
            URel_GetCollectedGifts instance = (URel_GetCollectedGifts) obj;
        }
    }
}
