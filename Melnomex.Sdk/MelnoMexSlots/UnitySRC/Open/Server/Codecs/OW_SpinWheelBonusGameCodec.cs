using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for "ow.spinWheelBonusGame". Timer and Next are required ints, and Segments and
    /// Outcome are optional.
    /// </summary>
    public class OW_SpinWheelBonusGameCodec : CodecSupport {
        public const string TIMER = "timer";
        public const string SEGMENTS = "segments";
        public const string OUTCOME = "outcome";
        public const string NEXT = "next";
        public OW_SpinWheelBonusGameCodec() : base("ow.spinWheelBonusGame", typeof(OW_SpinWheelBonusGame)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_SpinWheelBonusGame me = (OW_SpinWheelBonusGame)obj;
            me.Timer = (int)json.getInt(TIMER, true);
            if(json.has(SEGMENTS) && json.get(SEGMENTS, false) != null) {
                me.Segments = (List<object>)json.get(SEGMENTS, false);
            }
            // Outcome stays nullable, and encode writes it only when it holds a value.
            me.Outcome = json.getInt(OUTCOME, false);
            me.Next = (int)json.getInt(NEXT, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_SpinWheelBonusGame me = (OW_SpinWheelBonusGame)obj;
            json.putInt(TIMER, me.Timer);
            if(me.Segments != null) {
                json.put(SEGMENTS, me.Segments);
            }
            if(me.Outcome != null) {
                json.putInt(OUTCOME, me.Outcome);
            }
            json.putInt(NEXT, me.Next);
        }
    }
}
