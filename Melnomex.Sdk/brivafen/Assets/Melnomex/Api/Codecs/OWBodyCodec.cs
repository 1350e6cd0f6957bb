using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    public class OWBodyCodec : CodecSupport
    {

        /// <summary>
        /// The name is the four-letter string "null", not a null reference.
        /// </summary>
        public OWBodyCodec() : base("null", typeof(OWBody)) { }

        public override void decode(JsonObject json, Object obj) {
            OWBody t = (OWBody)obj;
            t.Json = json;
        }

        /// <summary>
        /// Writes no fields. The raw object is kept in Json by decode only.
        /// </summary>
        public override void encode(Object obj, JsonObject json) {
            OWBody t = (OWBody)obj;
        }
    }
}
