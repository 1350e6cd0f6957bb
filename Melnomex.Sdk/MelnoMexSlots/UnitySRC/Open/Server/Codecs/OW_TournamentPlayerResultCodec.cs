using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for a player's tournament result. Currency and Amount are optional and written only
    /// when non-null, and Place and Score are required ints.
    /// </summary>
    public class OW_TournamentPlayerResultCodec : CodecSupport {
        public const string CURRENCY = "currency";
        public const string AMOUNT = "amount";
        public const string PLACE = "place";
        public const string SCORE = "score";
        public OW_TournamentPlayerResultCodec() : base("tournament.playerResult", typeof(OW_TournamentPlayerResult)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentPlayerResult me = (OW_TournamentPlayerResult)obj;
            me.Currency = json.getString(CURRENCY, false);
            me.Amount = json.getInt(AMOUNT, false);
            me.Place = (int)json.getInt(PLACE, true);
            me.Score = (int)json.getInt(SCORE, true);
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentPlayerResult me = (OW_TournamentPlayerResult)obj;
            if(me.Currency != null) {
                json.putString(CURRENCY, me.Currency);
            }
            if(me.Amount != null) {
                json.putInt(AMOUNT, me.Amount);
            }
            json.putInt(PLACE, me.Place);
            json.putInt(SCORE, me.Score);
        }
    }
}
