using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for "tournament.ending". It carries only the tournament Id, which is read as required.
    /// </summary>
    public class OW_TournamentEndingCodec : CodecSupport {
        public const string ID = "id";
        public OW_TournamentEndingCodec() : base("tournament.ending", typeof(OW_TournamentEnding)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentEnding me = (OW_TournamentEnding)obj;
            me.Id = json.getString(ID, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentEnding me = (OW_TournamentEnding)obj;
            json.putString(ID, me.Id);
        }
    }
}
