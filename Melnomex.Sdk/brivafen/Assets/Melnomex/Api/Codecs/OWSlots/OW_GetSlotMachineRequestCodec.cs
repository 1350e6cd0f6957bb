using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_GetSlotMachineRequestCodec : CodecSupport
    {
        public static readonly String ID = "id";

        public OW_GetSlotMachineRequestCodec() : base("owslot.getMachine", typeof(OW_GetSlotMachineRequest)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_GetSlotMachineRequest t = (OW_GetSlotMachineRequest)obj;
            // Id is fetched with the flag true and written back unconditionally, so a null Id is
            // still handed to putString.
            t.Id = json.getString(ID, true);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_GetSlotMachineRequest t = (OW_GetSlotMachineRequest)obj;
            json.putString(ID, t.Id);
        }
    }
}
