using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_JackpotCodec : CodecSupport
    {
        public static readonly String JACKPOT = "jackpot";
        public static readonly String LAST_WINNER = "lastWinner";

        public OW_JackpotCodec() : base("owslot.jackpot", typeof(OW_Jackpot)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_Jackpot t = (OW_Jackpot)obj;
            // Jackpot is required via .Value. LastWinner stays a nullable long and is omitted on
            // encode when null.
            t.Jackpot = json.getLong(JACKPOT, true).Value;
            t.LastWinner = json.getLong(LAST_WINNER, false);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_Jackpot t = (OW_Jackpot)obj;
            json.putLong(JACKPOT, t.Jackpot);
            if (t.LastWinner != null) json.putLong(LAST_WINNER, t.LastWinner);
        }
    }
}
