using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs
{

    public class OWHeaderCodec : CodecSupport
    {

        public OWHeaderCodec() : base("hdr", typeof(OWHeader)) { }

        /// <summary>
        /// Copies every top-level key except "_t" into Props. Same-named entries are overwritten,
        /// and entries already in Props are kept.
        /// </summary>
        public override void decode(JsonObject json, Object obj) {
            OWHeader t = (OWHeader)obj;
            Dictionary<string,object> props = json.getValue();
            foreach (string k in props.Keys) {
                if("_t".Equals(k)) continue;
                t.Props[k]=props[k];
            }
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OWHeader t = (OWHeader)obj;
            foreach (System.Collections.Generic.KeyValuePair<string, object> pair in t.Props) {
                // "_t" is skipped here too, so a Props entry under that key is never written out.
                if("_t".Equals(pair.Key)) continue;
                json.put(pair.Key, pair.Value);
            }
        }
    }
}
