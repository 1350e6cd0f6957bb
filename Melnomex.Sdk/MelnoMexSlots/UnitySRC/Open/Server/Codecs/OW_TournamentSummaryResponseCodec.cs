using System;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response codec for "tournament.summary". Summary is a required OW_TournamentSummary decoded
    /// through the factory, and an absent or null value throws.
    /// </summary>
    public class OW_TournamentSummaryResponseCodec : CodecSupport {
        public const string SUMMARY = "summary";
        public OW_TournamentSummaryResponseCodec() : base("tournament.summary", typeof(OW_TournamentSummaryResponse)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentSummaryResponse me = (OW_TournamentSummaryResponse)obj;
            if(json.has(SUMMARY) && json.get(SUMMARY, false) != null) {
                me.Summary = (OW_TournamentSummary)getFactory().decode(json.getChild(SUMMARY), typeof(OW_TournamentSummary));
            } else {
                throw new Exception("Missing required field in encoding: OW_TournamentSummaryResponse.Summary");
            }
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentSummaryResponse me = (OW_TournamentSummaryResponse)obj;
            if(me.Summary != null) {
                json.put(SUMMARY, getFactory().encode(me.Summary, typeof(OW_TournamentSummary)));
            } else {
                throw new Exception("Property cannot be non-null: OW_TournamentSummaryResponse.Summary");
            }
        }
    }
}
