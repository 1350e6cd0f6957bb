using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_GetSlotMachinesRequestCodec : CodecSupport
    {

        /// <summary>
        /// This request has no fields. Decode only keeps the raw JSON, and encode adds nothing to
        /// json.
        /// </summary>
        public OW_GetSlotMachinesRequestCodec() : base("owslot.getMachines", typeof(OW_GetSlotMachinesRequest)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_GetSlotMachinesRequest t = (OW_GetSlotMachinesRequest)obj;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_GetSlotMachinesRequest t = (OW_GetSlotMachinesRequest)obj;
        }
    }
}
