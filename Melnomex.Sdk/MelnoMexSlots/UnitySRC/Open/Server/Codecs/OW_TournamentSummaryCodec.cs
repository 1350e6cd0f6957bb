using System;
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for one tournament summary. Every field is required on decode. Games stays an untyped
    /// List&lt;object&gt;, and Prize is decoded through the factory as OW_Prize.
    /// </summary>
    public class OW_TournamentSummaryCodec : CodecSupport {
        public const string ID = "id";
        public const string DESC = "desc";
        public const string TEST = "test";
        public const string TIME_ELAPSED = "timeElapsed";
        public const string TIME_REMAINING = "timeRemaining";
        public const string USERS = "users";
        public const string GAMES = "games";
        public const string PRIZE = "prize";
        public const string MAX_DISPLAY = "maxDisplay";
        public const string DISPLAY_PRIORITY = "displayPriority";
        public const string TYPE = "type";
        public OW_TournamentSummaryCodec() : base("ow.tournamentSummary", typeof(OW_TournamentSummary)) {
        }
        /// <summary>
        /// Prize is checked after Id through Games, so a missing Prize throws with those fields
        /// already set on obj.
        /// </summary>
        public override void decode(JsonObject json, object obj) {
            OW_TournamentSummary me = (OW_TournamentSummary)obj;
            me.Id = json.getString(ID, true);
            me.Desc = json.getString(DESC, true);
            // Times are read as long, and counts and display settings as int. Each cast throws if
            // no value comes back.
            me.Test = (bool)json.getBoolean(TEST, true);
            me.TimeElapsed = (long)json.getLong(TIME_ELAPSED, true);
            me.TimeRemaining = (long)json.getLong(TIME_REMAINING, true);
            me.Users = (int)json.getInt(USERS, true);
            if(json.has(GAMES) && json.get(GAMES, false) != null) {
                me.Games = (List<object>)json.get(GAMES, false);
            } else {
                throw new Exception("Missing required value in encoding: OW_TournamentSummary.Games");
            }
            if(json.has(PRIZE) && json.get(PRIZE, false) != null) {
                me.Prize = (OW_Prize)getFactory().decode(json.getChild(PRIZE), typeof(OW_Prize));
            } else {
                throw new Exception("Missing required field in encoding: OW_TournamentSummary.Prize");
            }
            me.MaxDisplay = (int)json.getInt(MAX_DISPLAY, true);
            me.DisplayPriority = (int)json.getInt(DISPLAY_PRIORITY, true);
            me.Type = json.getString(TYPE, true);
            me.Json = json;
        }
        /// <summary>
        /// A null Prize throws after ID through GAMES have already been written to json.
        /// </summary>
        public override void encode(object obj, JsonObject json) {
            OW_TournamentSummary me = (OW_TournamentSummary)obj;
            json.putString(ID, me.Id);
            json.putString(DESC, me.Desc);
            json.putBoolean(TEST, me.Test);
            json.putLong(TIME_ELAPSED, me.TimeElapsed);
            json.putLong(TIME_REMAINING, me.TimeRemaining);
            json.putInt(USERS, me.Users);
            json.put(GAMES, me.Games);
            if(me.Prize != null) {
                json.put(PRIZE, getFactory().encode(me.Prize, typeof(OW_Prize)));
            } else {
                throw new Exception("Property cannot be non-null: OW_TournamentSummary.Prize");
            }
            json.putInt(MAX_DISPLAY, me.MaxDisplay);
            json.putInt(DISPLAY_PRIORITY, me.DisplayPriority);
            json.putString(TYPE, me.Type);
        }
    }
}
