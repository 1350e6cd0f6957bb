using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_GetJackpotCodec : CodecSupport
    {
        public static readonly String GET_LAST = "getLast";

        public OW_GetJackpotCodec() : base("owslot.getJackpot", typeof(OW_GetJackpot)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_GetJackpot t = (OW_GetJackpot)obj;
            // GetLast stays nullable. Encode omits the key when it is null, so null round-trips as
            // an absent key.
            t.GetLast = json.getBoolean(GET_LAST, false);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_GetJackpot t = (OW_GetJackpot)obj;
            if (t.GetLast != null) json.putBoolean(GET_LAST, t.GetLast);
        }
    }
}
