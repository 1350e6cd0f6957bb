using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for "ow.timedFixedBonusGame". Payout is an optional raw dictionary, and Next and Timer
    /// are required.
    /// </summary>
    public class OW_TimedFixedBonusGameCodec : CodecSupport {
        public const string PAYOUT = "payout";
        public const string NEXT = "next";
        public const string TIMER = "timer";
        public OW_TimedFixedBonusGameCodec() : base("ow.timedFixedBonusGame", typeof(OW_TimedFixedBonusGame)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TimedFixedBonusGame me = (OW_TimedFixedBonusGame)obj;
            // Cast directly with no presence check, so a value that is not a Dictionary<string,
            // object> throws InvalidCastException.
            me.Payout = (Dictionary<string, object>)json.get(PAYOUT, false);
            me.Next = (int)json.getInt(NEXT, true);
            me.Timer = (int)json.getInt(TIMER, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TimedFixedBonusGame me = (OW_TimedFixedBonusGame)obj;
            if(me.Payout != null) {
                json.put(PAYOUT, me.Payout);
            }
            json.putInt(NEXT, me.Next);
            json.putInt(TIMER, me.Timer);
        }
    }
}
