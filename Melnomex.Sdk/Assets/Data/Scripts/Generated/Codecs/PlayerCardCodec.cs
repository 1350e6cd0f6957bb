using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Base for the PlayerCardLarge and PlayerCardSmall codecs, which run this one first. This one in
/// turn starts with the RTPBody fields.
/// </summary>
public class PlayerCardCodec : CodecSupport
{
    public const string NICKNAME = "nickname";
    public const string PROFILE_PICTURE = "profilePicture";
    public const string UID = "uid";
    public const string GAME = "game";
    public const string XP_LEVEL = "xpLevel";
    public const string XP_POINTS = "xpPoints";
    public const string POINTS_CURRENT_LEVEL = "pointsCurrentLevel";
    public const string POINTS_NEXT_LEVEL = "pointsNextLevel";
    
    public PlayerCardCodec()
        : base("playerCard", typeof(PlayerCard))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        PlayerCard x = (PlayerCard)obj;
        
        x.Nickname = json.getString(NICKNAME, true);
        // Optional fields pass false and are held as nullable values. Encode skips any that are
        // null, so their keys are left out.
        x.ProfilePicture = json.getString(PROFILE_PICTURE, false);
        x.Uid = json.getString(UID, false);
        x.Game = json.getString(GAME, false);
        x.XpLevel = json.getInt(XP_LEVEL, false);
        x.XpPoints = json.getInt(XP_POINTS, false);
        x.PointsCurrentLevel = json.getInt(POINTS_CURRENT_LEVEL, false);
        x.PointsNextLevel = json.getInt(POINTS_NEXT_LEVEL, false);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        PlayerCard x = (PlayerCard)obj;

        // Nickname is written without a null check, matching the true flag in decode.
        json.putString(NICKNAME, x.Nickname);
        if (x.ProfilePicture != null) {
                json.putString(PROFILE_PICTURE, x.ProfilePicture);
        }
        if (x.Uid != null) {
                json.putString(UID, x.Uid);
        }
        if (x.Game != null) {
                json.putString(GAME, x.Game);
        }
        // Each int cast runs only after its null check.
        if (x.XpLevel != null) {
                json.putInt(XP_LEVEL, (int)x.XpLevel);
        }
        if (x.XpPoints != null) {
                json.putInt(XP_POINTS, (int)x.XpPoints);
        }
        if (x.PointsCurrentLevel != null) {
                json.putInt(POINTS_CURRENT_LEVEL, (int)x.PointsCurrentLevel);
        }
        if (x.PointsNextLevel != null) {
                json.putInt(POINTS_NEXT_LEVEL, (int)x.PointsNextLevel);
        }
    }
}
}
