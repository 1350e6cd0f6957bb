using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_FreeSpinsCodec : CodecSupport
    {
        public static readonly String COUNT = "c";
        public static readonly String BET_PER = "b";
        public static readonly String FREESPIN_BATCHES = "s";

        public OW_FreeSpinsCodec() : base("owslot.fs", typeof(OW_FreeSpins)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_FreeSpins t = (OW_FreeSpins)obj;
            // Count and BetPer are required: .Value throws if either lookup yields null.
            t.Count = json.getInt(COUNT, true).Value;
            t.BetPer = json.getInt(BET_PER, true).Value;
            // A key present with a JSON null is treated like an absent key. In both cases
            // FreespinBatches keeps whatever value it had.
            if (json.has(FREESPIN_BATCHES) && json.get(FREESPIN_BATCHES, false) != null) t.FreespinBatches = decodeList<OW_FreespinBatch>(json, FREESPIN_BATCHES, typeof(OW_FreespinBatch), true);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_FreeSpins t = (OW_FreeSpins)obj;
            json.putInt(COUNT, t.Count);
            json.putInt(BET_PER, t.BetPer);
            // Null batches are omitted rather than written as null.
            if (t.FreespinBatches != null) json.put(FREESPIN_BATCHES, encodeList<OW_FreespinBatch>(t.FreespinBatches, typeof(OW_FreespinBatch)));
        }
    }
}
