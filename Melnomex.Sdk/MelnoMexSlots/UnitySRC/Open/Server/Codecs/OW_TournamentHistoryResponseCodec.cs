using System;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Response codec for "tournament.history". History must be present as a list of
    /// OW_TournamentHistoryEntry.
    /// </summary>
    public class OW_TournamentHistoryResponseCodec : CodecSupport {
        public const string HISTORY = "history";
        public OW_TournamentHistoryResponseCodec() : base("tournament.history", typeof(OW_TournamentHistoryResponse)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentHistoryResponse me = (OW_TournamentHistoryResponse)obj;
            // An empty list passes this check, and only an absent or null value throws.
            if(json.has(HISTORY) && json.get(HISTORY, false) != null) {
                me.History = decodeList<OW_TournamentHistoryEntry>(json, HISTORY, typeof(OW_TournamentHistoryEntry), true);
            } else {
                throw new Exception("Missing required value in encoding: OW_TournamentHistoryResponse.History");
            }
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentHistoryResponse me = (OW_TournamentHistoryResponse)obj;
            if(me.History != null) {
                json.put(HISTORY, encodeList<OW_TournamentHistoryEntry>(me.History, typeof(OW_TournamentHistoryEntry)));
            } else {
                throw new Exception("Property cannot be non-null: OW_TournamentHistoryResponse.History");
            }
        }
    }
}
