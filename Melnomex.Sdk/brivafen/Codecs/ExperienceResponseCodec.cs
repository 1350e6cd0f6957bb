using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ExperienceResponseCodec : CodecSupport {
      public const string XP_LEVEL = "xpLevel";
      public const string XP_POINTS = "xpPoints";
      public const string POINTS_CURRENT_LEVEL = "pointsCurrentLevel";
      public const string POINTS_NEXT_LEVEL = "pointsNextLevel";
    
      public ExperienceResponseCodec() : base("experienceRes", typeof(ExperienceResponse)) {
      }
    
      /// <summary>
      /// All four are read with the required flag off, matching encode, which omits each one that
      /// is null.
      /// </summary>
      public override void decode(JsonObject json, object obj) {
        ExperienceResponse msg = (ExperienceResponse)obj;
        msg.XpLevel = json.getInt(XP_LEVEL, false);
        msg.XpPoints = json.getInt(XP_POINTS, false);
        msg.PointsCurrentLevel = json.getInt(POINTS_CURRENT_LEVEL, false);
        msg.PointsNextLevel = json.getInt(POINTS_NEXT_LEVEL, false);
    
        msg.Json = json;
      }
    
      /// <summary>
      /// For example, a response with only XpLevel set to 3 encodes to an object holding just
      /// xpLevel.
      /// </summary>
      public override void encode(object obj, JsonObject json) {
          ExperienceResponse msg = (ExperienceResponse)obj;
          if (msg.XpLevel != null) {
            json.putInt(XP_LEVEL, msg.XpLevel);
          }
          if (msg.XpPoints != null) {
            json.putInt(XP_POINTS, msg.XpPoints);
          }
          if (msg.PointsCurrentLevel != null) {
            json.putInt(POINTS_CURRENT_LEVEL, msg.PointsCurrentLevel);
          }
          if (msg.PointsNextLevel != null) {
            json.putInt(POINTS_NEXT_LEVEL, msg.PointsNextLevel);
          }
      }
    }
}
