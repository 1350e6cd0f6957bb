using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Every field is required. Score, Index and Ordinal are separate ints, and nothing here checks
    /// that they agree or are in range.
    /// </summary>
    public class OW_LeaderboardEntryCodec : CodecSupport
    {
        public static readonly String UID = "uid";
        public static readonly String SCORE = "score";
        public static readonly String INDEX = "index";
        public static readonly String ORDINAL = "ordinal";

        public OW_LeaderboardEntryCodec() : base("ow.leaderboardEntry", typeof(OW_LeaderboardEntry)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_LeaderboardEntry t = (OW_LeaderboardEntry)obj;
            // Uid uses the flag true but, being a string, has no .Value to throw on null.
            t.Uid = json.getString(UID, true);
            t.Score = json.getInt(SCORE, true).Value;
            t.Index = json.getInt(INDEX, true).Value;
            t.Ordinal = json.getInt(ORDINAL, true).Value;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_LeaderboardEntry t = (OW_LeaderboardEntry)obj;
            json.putString(UID, t.Uid);
            json.putInt(SCORE, t.Score);
            json.putInt(INDEX, t.Index);
            json.putInt(ORDINAL, t.Ordinal);
        }
    }
}
