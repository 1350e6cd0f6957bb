using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_GetUncollectedGiftsCodec : Codec
    {
        public URel_GetUncollectedGiftsCodec() : base("gifts.getUncollectedGifts", typeof(URel_GetUncollectedGifts))
        {
        }

        /// <summary>
        /// Carries no fields, so only the source JSON is kept on the instance.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_GetUncollectedGifts instance = (URel_GetUncollectedGifts) obj;
            instance.Json = json;
        }

        /// <summary>
        /// Writes no keys. The cast throws InvalidCastException for any other type.
        /// </summary>
        public override void encode(Object obj, JsonObject json)
        {
            URel_GetUncollectedGifts instance = (URel_GetUncollectedGifts) obj;
        }
    }
}
