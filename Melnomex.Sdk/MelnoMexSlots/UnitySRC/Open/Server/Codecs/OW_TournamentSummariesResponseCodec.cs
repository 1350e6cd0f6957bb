using System;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response codec for "tournament.summaries". Summaries is required: an empty list is accepted,
    /// while an absent or null value throws.
    /// </summary>
    public class OW_TournamentSummariesResponseCodec : CodecSupport {
        public const string SUMMARIES = "summaries";
        public OW_TournamentSummariesResponseCodec() : base("tournament.summaries", typeof(OW_TournamentSummariesResponse)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentSummariesResponse me = (OW_TournamentSummariesResponse)obj;
            if(json.has(SUMMARIES) && json.get(SUMMARIES, false) != null) {
                me.Summaries = decodeList<OW_TournamentSummary>(json, SUMMARIES, typeof(OW_TournamentSummary), true);
            } else {
                throw new Exception("Missing required value in encoding: OW_TournamentSummariesResponse.Summaries");
            }
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentSummariesResponse me = (OW_TournamentSummariesResponse)obj;
            if(me.Summaries != null) {
                json.put(SUMMARIES, encodeList<OW_TournamentSummary>(me.Summaries, typeof(OW_TournamentSummary)));
            } else {
                throw new Exception("Property cannot be non-null: OW_TournamentSummariesResponse.Summaries");
            }
        }
    }
}
