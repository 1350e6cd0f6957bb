using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class SmallPlayerCardGameResponseCodec : CodecSupport
    {
        public const String PROFILE_PICTURE = "profilePicture";

        public const String XP_LEVEL = "xpLevel";

        public const String XP_POINTS = "xpPoints";

        public const String POINTS_CURRENT_LEVEL = "pointsCurrentLevel";

        public const String POINTS_NEXT_LEVEL = "pointsNextLevel";

        public const String UID = "uid";

        public const String GAME = "game";

        /// <summary>
        /// Passes the message name "getSmallPlayerCardGameRes" and the target type to the base
        /// class.
        /// </summary>
        public SmallPlayerCardGameResponseCodec() : base("getSmallPlayerCardGameRes", typeof(SmallPlayerCardGameResponse))
        {
        }

        /// <summary>
        /// Every field is read with the flag false. Encode writes each one only when it is
        /// non-null, so any of them may be absent.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            // Throws InvalidCastException if obj is not a SmallPlayerCardGameResponse.
            SmallPlayerCardGameResponse instance = (SmallPlayerCardGameResponse) obj;
            instance.ProfilePicture = json.getString(PROFILE_PICTURE, false);
            instance.XpLevel = json.getInt(XP_LEVEL, false);
            instance.XpPoints = json.getInt(XP_POINTS, false);
            instance.PointsCurrentLevel = json.getInt(POINTS_CURRENT_LEVEL, false);
            instance.PointsNextLevel = json.getInt(POINTS_NEXT_LEVEL, false);
            instance.Uid = json.getString(UID, false);
            instance.Game = json.getString(GAME, false);
            // Keeps the source object on the instance alongside the mapped fields.
            instance.Json = json;
        }

        /// <summary>
        /// Null properties are skipped, so a partly filled response yields a JSON object holding
        /// only the keys that have values.
        /// </summary>
        public override void encode(Object obj, JsonObject json)
        {
            SmallPlayerCardGameResponse instance = (SmallPlayerCardGameResponse) obj;
            if (instance.ProfilePicture != null)
            {
                json.putString(PROFILE_PICTURE, instance.ProfilePicture);
            }

            if (instance.XpLevel != null)
            {
                json.putInt(XP_LEVEL, instance.XpLevel);
            }

            if (instance.XpPoints != null)
            {
                json.putInt(XP_POINTS, instance.XpPoints);
            }

            if (instance.PointsCurrentLevel != null)
            {
                json.putInt(POINTS_CURRENT_LEVEL, instance.PointsCurrentLevel);
            }

            if (instance.PointsNextLevel != null)
            {
                json.putInt(POINTS_NEXT_LEVEL, instance.PointsNextLevel);
            }

            if (instance.Uid != null)
            {
                json.putString(UID, instance.Uid);
            }

            if (instance.Game != null)
            {
                json.putString(GAME, instance.Game);
            }
        }
    }
}
