using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    public class OW_LoginHistoryCodec : CodecSupport
    {
        public static readonly String COUNT = "count";
        public static readonly String STREAK = "streak";
        public static readonly String FIRST_TODAY = "firstToday";
        public static readonly String PAYOUT = "payout";
        public static readonly String NEXT = "next";

        public OW_LoginHistoryCodec() : base("ow.loginHistory", typeof(OW_LoginHistory)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_LoginHistory t = (OW_LoginHistory)obj;
            t.Count = json.getInt(COUNT, true).Value;
            // Streak is the only optional scalar. It is nullable and omitted on encode when null.
            t.Streak = json.getInt(STREAK, false);
            t.FirstToday = json.getBoolean(FIRST_TODAY, true).Value;
            // Payout is decoded as a map with int values. An absent or JSON-null "payout" leaves
            // Payout untouched rather than emptied.
            if (json.has(PAYOUT) && json.get(PAYOUT, false) != null) t.Payout = decodeMap<int>(json, PAYOUT, typeof(int), true);
            // Next is read after Payout, so a missing "next" throws only after Payout is already
            // assigned.
            t.Next = json.getInt(NEXT, true).Value;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_LoginHistory t = (OW_LoginHistory)obj;
            json.putInt(COUNT, t.Count);
            if (t.Streak != null) json.putInt(STREAK, t.Streak);
            json.putBoolean(FIRST_TODAY, t.FirstToday);
            if (t.Payout != null) json.put(PAYOUT, encodeMap<int>(t.Payout, typeof(int)));
            json.putInt(NEXT, t.Next);
        }
    }
}
