using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for "tournament.starting". It carries only the required tournament Id.
    /// </summary>
    public class OW_TournamentStartingCodec : CodecSupport {
        public const string ID = "id";
        public OW_TournamentStartingCodec() : base("tournament.starting", typeof(OW_TournamentStarting)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentStarting me = (OW_TournamentStarting)obj;
            me.Id = json.getString(ID, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentStarting me = (OW_TournamentStarting)obj;
            json.putString(ID, me.Id);
        }
    }
}
