using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Maps MainPlayerCardGameResponse to and from JSON. Only Nickname is always written; every
    /// other field is nullable and goes on the wire only when set.
    /// </summary>
    public class MainPlayerCardGameResponseCodec : CodecSupport
    {
        public static readonly String NICKNAME = "nickname";
        public static readonly String PROFILE_PICTURE = "profilePicture";
        public static readonly String XP_LEVEL = "xpLevel";
        public static readonly String XP_POINTS = "xpPoints";
        public static readonly String POINTS_CURRENT_LEVEL = "pointsCurrentLevel";
        public static readonly String POINTS_NEXT_LEVEL = "pointsNextLevel";
        public static readonly String GAMES_PLAYED = "gamesPlayed";
        public static readonly String LARGEST_WIN = "largestWin";
        public static readonly String FAVORITE_GAME = "favoriteGame";
        public static readonly String FRIENDS = "friends";
        public static readonly String UID = "uid";
        public static readonly String GAME = "game";

        public MainPlayerCardGameResponseCodec() : base("getMainPlayerCardGameRes", typeof(MainPlayerCardGameResponse)) { }

        /// <summary>
        /// Nickname is the only lookup made with the flag true; all the other fields are read with
        /// false into nullable properties.
        /// </summary>
        public override void decode(JsonObject json, Object obj) {
            MainPlayerCardGameResponse t = (MainPlayerCardGameResponse)obj;
            t.Nickname = json.getString(NICKNAME, true);
            t.ProfilePicture = json.getString(PROFILE_PICTURE, false);
            t.XpLevel = json.getInt(XP_LEVEL, false);
            t.XpPoints = json.getInt(XP_POINTS, false);
            t.PointsCurrentLevel = json.getInt(POINTS_CURRENT_LEVEL, false);
            t.PointsNextLevel = json.getInt(POINTS_NEXT_LEVEL, false);
            t.GamesPlayed = json.getInt(GAMES_PLAYED, false);
            t.LargestWin = json.getInt(LARGEST_WIN, false);
            t.FavoriteGame = json.getString(FAVORITE_GAME, false);
            t.Friends = json.getInt(FRIENDS, false);
            t.Uid = json.getString(UID, false);
            t.Game = json.getString(GAME, false);
            // Json is assigned last, so if any read above throws, Json is left unset.
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            MainPlayerCardGameResponse t = (MainPlayerCardGameResponse)obj;
            // Nickname is written even when null. Later fields are skipped when null, so an absent
            // key stays absent after a round trip.
            json.putString(NICKNAME, t.Nickname);
            if (t.ProfilePicture != null) json.putString(PROFILE_PICTURE, t.ProfilePicture);
            if (t.XpLevel != null) json.putInt(XP_LEVEL, t.XpLevel);
            if (t.XpPoints != null) json.putInt(XP_POINTS, t.XpPoints);
            if (t.PointsCurrentLevel != null) json.putInt(POINTS_CURRENT_LEVEL, t.PointsCurrentLevel);
            if (t.PointsNextLevel != null) json.putInt(POINTS_NEXT_LEVEL, t.PointsNextLevel);
            if (t.GamesPlayed != null) json.putInt(GAMES_PLAYED, t.GamesPlayed);
            if (t.LargestWin != null) json.putInt(LARGEST_WIN, t.LargestWin);
            if (t.FavoriteGame != null) json.putString(FAVORITE_GAME, t.FavoriteGame);
            if (t.Friends != null) json.putInt(FRIENDS, t.Friends);
            if (t.Uid != null) json.putString(UID, t.Uid);
            if (t.Game != null) json.putString(GAME, t.Game);
        }
    }
}
