/*
 * Handles Quest2_GoalCompleted under the tag "quest2.goalCompleted": a quest id under "qid" and a
 * goal index under "idx". Both are written unconditionally on encode.
 */
using Melnomex.Server;
using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Quest {
    public class Quest2_GoalCompletedCodec : CodecSupport {


  public const string QUEST_ID = "qid";
  public const string GOAL_IDX = "idx";

  public Quest2_GoalCompletedCodec()
  : base("quest2.goalCompleted", typeof(Quest2_GoalCompleted))
  {}


  public override void decode(JsonObject json, object obj)
  {
      Quest2_GoalCompleted _obj = (Quest2_GoalCompleted)obj;

      _obj.QuestId = json.getString(QUEST_ID, true);
      // If getInt yields null, .Value throws, so the index is mandatory.
      _obj.GoalIdx = json.getInt(GOAL_IDX, true).Value;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      Quest2_GoalCompleted _obj = (Quest2_GoalCompleted)obj;

  
      json.putString(QUEST_ID, _obj.QuestId);
  
  
      json.putInt(GOAL_IDX, _obj.GoalIdx);
  
    }
  }
}
