/*
 * Handles Quest2_Progress under the tag "quest2.progress". It carries a quest id ("qid"), a goal
 * index ("idx") and a percentage ("pct"), all three required on decode and all written on encode.
 * It uses the same "qid" and "idx" keys as the goal-completed codec.
 */
using Melnomex.Server;
using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Quest {
    public class Quest2_ProgressCodec : CodecSupport {


  public const string QUEST_ID = "qid";
  public const string GOAL_IDX = "idx";
  public const string PERCENTAGE_COMPLETE = "pct";

  public Quest2_ProgressCodec()
  : base("quest2.progress", typeof(Quest2_Progress))
  {}


  public override void decode(JsonObject json, object obj)
  {
      Quest2_Progress _obj = (Quest2_Progress)obj;

      _obj.QuestId = json.getString(QUEST_ID, true);
      _obj.GoalIdx = json.getInt(GOAL_IDX, true).Value;
      // Unlike in Quest2_GoalCodec, "pct" is mandatory here, and .Value throws when it is absent.
      _obj.PercentageComplete = json.getInt(PERCENTAGE_COMPLETE, true).Value;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      Quest2_Progress _obj = (Quest2_Progress)obj;

  
      json.putString(QUEST_ID, _obj.QuestId);
  
  
      json.putInt(GOAL_IDX, _obj.GoalIdx);
  
  
      json.putInt(PERCENTAGE_COMPLETE, _obj.PercentageComplete);
  
    }
  }
}
