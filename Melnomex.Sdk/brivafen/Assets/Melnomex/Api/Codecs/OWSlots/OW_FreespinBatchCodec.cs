using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs.OWSlots
{

    public class OW_FreespinBatchCodec : CodecSupport
    {
        public static readonly String EXTRA = "x";
        public static readonly String COUNT = "c";

        public OW_FreespinBatchCodec() : base("owslot.fsb", typeof(OW_FreespinBatch)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_FreespinBatch t = (OW_FreespinBatch)obj;
            // A null from the lookup passes the cast. A value of any other type throws
            // InvalidCastException.
            t.Extra = (Dictionary<string, object>)json.get(EXTRA, false);
            t.Count = json.getInt(COUNT, true).Value;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_FreespinBatch t = (OW_FreespinBatch)obj;
            // Extra has no null guard, unlike the optional fields in other codecs, so it is handed
            // to put whatever its value.
            json.put(EXTRA, t.Extra);
            json.putInt(COUNT, t.Count);
        }
    }
}
