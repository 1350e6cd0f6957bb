using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request codec. Its type name is the response's "tournament.history" plus a trailing "?", the
    /// same pairing the other tournament requests use.
    /// </summary>
    public class OW_TournamentHistoryCodec : CodecSupport {
        public const string UID = "uid";
        public const string MAX = "max";
        public OW_TournamentHistoryCodec() : base("tournament.history?", typeof(OW_TournamentHistory)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentHistory me = (OW_TournamentHistory)obj;
            me.Uid = json.getString(UID, true);
            me.Max = (int)json.getInt(MAX, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentHistory me = (OW_TournamentHistory)obj;
            json.putString(UID, me.Uid);
            json.putInt(MAX, me.Max);
        }
    }
}
