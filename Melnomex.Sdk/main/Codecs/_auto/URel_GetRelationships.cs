using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_GetRelationshipsCodec : Codec
    {
        public URel_GetRelationshipsCodec() : base("urel.getRelationships", typeof(URel_GetRelationships))
        {
        }

        /// <summary>
        /// Has no fields of its own, so decode keeps only the raw JSON.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_GetRelationships instance = (URel_GetRelationships) obj;
            instance.Json = json;
        }

        /// <summary>
        /// Leaves json untouched, so the encoded body gains nothing from this codec.
        /// </summary>
        public override void encode(Object obj, JsonObject json)
        {
            URel_GetRelationships instance = (URel_GetRelationships) obj;
        }
    }
}
