using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response codec for "tournament.payoutInfo". Both fields are optional: an absent or null key
    /// leaves the property as it was on obj, and encode skips null properties.
    /// </summary>
    public class OW_TournamentPayoutInfoResponseCodec : CodecSupport {
        public const string USER_PAYOUT = "userPayout";
        public const string TOP_N_PAYOUT = "topNPayout";
        public OW_TournamentPayoutInfoResponseCodec() : base("tournament.payoutInfo", typeof(OW_TournamentPayoutInfoResponse)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentPayoutInfoResponse me = (OW_TournamentPayoutInfoResponse)obj;
            if(json.has(USER_PAYOUT) && json.get(USER_PAYOUT, false) != null) {
                me.UserPayout = (OW_Payout)getFactory().decode(json.getChild(USER_PAYOUT), typeof(OW_Payout));
            }
            if(json.has(TOP_N_PAYOUT) && json.get(TOP_N_PAYOUT, false) != null) {
                me.TopNPayout = decodeList<OW_Payout>(json, TOP_N_PAYOUT, typeof(OW_Payout), true);
            }
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentPayoutInfoResponse me = (OW_TournamentPayoutInfoResponse)obj;
            if(me.UserPayout != null) {
                json.put(USER_PAYOUT, getFactory().encode(me.UserPayout, typeof(OW_Payout)));
            }
            if(me.TopNPayout != null) {
                json.put(TOP_N_PAYOUT, encodeList<OW_Payout>(me.TopNPayout, typeof(OW_Payout)));
            }
        }
    }
}
