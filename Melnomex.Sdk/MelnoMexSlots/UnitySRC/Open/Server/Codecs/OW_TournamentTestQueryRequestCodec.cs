using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request with no fields. Decode only keeps the raw json, and encode adds no keys.
    /// </summary>
    public class OW_TournamentTestQueryRequestCodec : CodecSupport {
        public OW_TournamentTestQueryRequestCodec() : base("tournament.test?", typeof(OW_TournamentTestQueryRequest)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentTestQueryRequest me = (OW_TournamentTestQueryRequest)obj;
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentTestQueryRequest me = (OW_TournamentTestQueryRequest)obj;
        }
    }
}
