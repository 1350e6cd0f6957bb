using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Request codec for "tournament.view?". Only N is required. Uid, Rank and Centered stay
    /// nullable and are written only when set, and Friends is an untyped list.
    /// </summary>
    public class OW_TournamentViewRequestCodec : CodecSupport {
        public const string UID = "uid";
        public const string RANK = "rank";
        public const string N = "n";
        public const string CENTERED = "centered";
        public const string FRIENDS = "friends";
        public OW_TournamentViewRequestCodec() : base("tournament.view?", typeof(OW_TournamentViewRequest)) {
        }
        public override void decode(JsonObject json, object obj) {
            OW_TournamentViewRequest me = (OW_TournamentViewRequest)obj;
            me.Uid = json.getString(UID, false);
            me.Rank = json.getInt(RANK, false);
            // The literal "n" has to match the N constant.
            me.N = (int)json.getInt("n", true);
            me.Centered = json.getBoolean(CENTERED, false);
            if(json.has(FRIENDS) && json.get(FRIENDS, false) != null) {
                me.Friends = (List<object>)json.get(FRIENDS, false);
            }
            me.Json = json;
        }
        public override void encode(object obj, JsonObject json) {
            OW_TournamentViewRequest me = (OW_TournamentViewRequest)obj;
            if(me.Uid != null) {
                json.putString(UID, me.Uid);
            }
            if(me.Rank != null) {
                json.putInt(RANK, me.Rank);
            }
            json.putInt("n", me.N);
            if(me.Centered != null) {
                json.putBoolean(CENTERED, me.Centered);
            }
            if(me.Friends != null) {
                json.put(FRIENDS, me.Friends);
            }
        }
    }
}
