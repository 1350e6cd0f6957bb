using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request codec for "tournament.payoutInfo?". Uid is optional and N is required.
    /// </summary>
    public class OW_TournamentPayoutInfoRequestCodec : CodecSupport {
        public const string UID = "uid";
        public const string N = "n";
        public OW_TournamentPayoutInfoRequestCodec() : base("tournament.payoutInfo?", typeof(OW_TournamentPayoutInfoRequest)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentPayoutInfoRequest me = (OW_TournamentPayoutInfoRequest)obj;
            me.Uid = json.getString(UID, false);
            // The literal "n" has to match the N constant.
            me.N = (int)json.getInt("n", true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentPayoutInfoRequest me = (OW_TournamentPayoutInfoRequest)obj;
            if(me.Uid != null) {
                json.putString(UID, me.Uid);
            }
            json.putInt("n", me.N);
        }
    }
}
