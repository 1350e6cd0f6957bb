using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields. Decode only keeps the raw json, and encode adds no keys.
    /// </summary>
    public class OW_TournamentSummaryRequestCodec : CodecSupport {
        public OW_TournamentSummaryRequestCodec() : base("tournament.summary?", typeof(OW_TournamentSummaryRequest)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentSummaryRequest me = (OW_TournamentSummaryRequest)obj;
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentSummaryRequest me = (OW_TournamentSummaryRequest)obj;
        }
    }
}
