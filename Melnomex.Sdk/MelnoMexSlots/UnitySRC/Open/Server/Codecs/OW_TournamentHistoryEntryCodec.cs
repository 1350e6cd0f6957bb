using System;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for one entry in a tournament history list. Uid, Desc, Time and Result are all
    /// required.
    /// </summary>
    public class OW_TournamentHistoryEntryCodec : CodecSupport {
        public const string UID = "uid";
        public const string DESC = "desc";
        public const string TIME = "time";
        public const string RESULT = "result";
        public OW_TournamentHistoryEntryCodec() : base("tournament.historyEntry", typeof(OW_TournamentHistoryEntry)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentHistoryEntry me = (OW_TournamentHistoryEntry)obj;
            me.Uid = json.getString(UID, true);
            me.Desc = json.getString(DESC, true);
            me.Time = (long)json.getLong(TIME, true);
            if(json.has(RESULT) && json.get(RESULT, false) != null) {
                // Result is decoded through the factory as an OW_TournamentPlayerResult. An absent
                // or null value throws rather than leaving Result unset.
                me.Result = (OW_TournamentPlayerResult)getFactory().decode(json.getChild(RESULT), typeof(OW_TournamentPlayerResult));
            } else {
                throw new Exception("Missing required field in encoding: OW_TournamentHistoryEntry.Result");
            }
            me.Json = json;
        }
        /// <summary>
        /// UID, DESC and TIME are written before Result is checked, so a null Result throws with
        /// those three keys already in json.
        /// </summary>
        public override void encode(object obj, JsonObject json) {
            OW_TournamentHistoryEntry me = (OW_TournamentHistoryEntry)obj;
            json.putString(UID, me.Uid);
            json.putString(DESC, me.Desc);
            json.putLong(TIME, me.Time);
            if(me.Result != null) {
                json.put(RESULT, getFactory().encode(me.Result, typeof(OW_TournamentPlayerResult)));
            } else {
                throw new Exception("Property cannot be non-null: OW_TournamentHistoryEntry.Result");
            }
        }
    }
}
