using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_InitCodec : CodecSupport
    {

        /// <summary>
        /// Carries no fields. Decode keeps only the raw JSON, and encode adds nothing.
        /// </summary>
        public OW_InitCodec() : base("owslot.init", typeof(OW_Init)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_Init t = (OW_Init)obj;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_Init t = (OW_Init)obj;
        }
    }
}
