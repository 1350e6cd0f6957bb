using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response codec for "tournament.test". Test is a required bool, and the cast throws if no
    /// value comes back.
    /// </summary>
    public class OW_TournamentTestQueryResponseCodec : CodecSupport {
        public const string TEST = "test";
        public OW_TournamentTestQueryResponseCodec() : base("tournament.test", typeof(OW_TournamentTestQueryResponse)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentTestQueryResponse me = (OW_TournamentTestQueryResponse)obj;
            me.Test = (bool)json.getBoolean(TEST, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentTestQueryResponse me = (OW_TournamentTestQueryResponse)obj;
            json.putBoolean(TEST, me.Test);
        }
    }
}
