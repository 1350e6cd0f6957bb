using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields. Decode only keeps the raw json, and encode adds no keys.
    /// </summary>
    public class OW_TournamentSummariesRequestCodec : CodecSupport {
        public OW_TournamentSummariesRequestCodec() : base("tournament.summaries?", typeof(OW_TournamentSummariesRequest)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentSummariesRequest me = (OW_TournamentSummariesRequest)obj;
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentSummariesRequest me = (OW_TournamentSummariesRequest)obj;
        }
    }
}
