/*
 * Reads and writes a Quest2_UserQuest under the tag "quest2.userQuest". This is the element type
 * that Quest2_GetUserQuestsResCodec names for its list, and this codec in turn hands each entry of
 * its own "goals" list over as Quest2_Goal through decodeList and encodeList. Id, name, type,
 * goals, reward and status are required on decode. Start and end times, the "smid" machine id and
 * the properties map are optional and are written only when non-null.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Quest {
    public class Quest2_UserQuestCodec : CodecSupport {


  public const string QUEST_ID = "qid";
  public const string NAME = "name";
  public const string TYPE = "type";
  public const string START_TIME = "startTime";
  public const string END_TIME = "endTime";
  public const string MACHINE_ID = "smid";
  public const string GOALS = "goals";
  public const string REWARD = "reward";
  public const string STATUS = "status";
  public const string PROPERTIES = "props";

  public Quest2_UserQuestCodec()
  : base("quest2.userQuest", typeof(Quest2_UserQuest))
  {}


  public override void decode(JsonObject json, object obj)
  {
      Quest2_UserQuest _obj = (Quest2_UserQuest)obj;

      _obj.QuestId = json.getString(QUEST_ID, true);
      _obj.Name = json.getString(NAME, true);
      _obj.Type = json.getString(TYPE, true);
      // These are read without the required flag, unlike the three strings above. Encode skips
      // these keys while the properties are null.
      _obj.StartTime = json.getLong(START_TIME);
      _obj.EndTime = json.getLong(END_TIME);
      _obj.MachineId = json.getString(MACHINE_ID);

      // A "goals" key that is present but null throws just like an absent one, so a decoded quest
      // never has null Goals.
      if (json.has(GOALS) && json.get(GOALS) != null)
      {
        _obj.Goals = this.decodeList<Quest2_Goal>(
            json, GOALS, typeof(Quest2_Goal), true
        );
      }
      else
      {
        throw new Exception("Missing required value in encoding: Quest2_UserQuest.Goals");
      }
      _obj.Reward = json.getString(REWARD, true);
      // .Value throws when status is missing, whereas in Quest2_Goal status is optional.
      _obj.Status = json.getInt(STATUS, true).Value;
      // Uses the same cast as in Quest2_GoalCodec: null stays null, and any other non-dictionary
      // value throws InvalidCastException.
      _obj.Properties = (Dictionary<string,object>)json.get(PROPERTIES);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      Quest2_UserQuest _obj = (Quest2_UserQuest)obj;

  
      json.putString(QUEST_ID, _obj.QuestId);
  
  
      json.putString(NAME, _obj.Name);
  
  
      json.putString(TYPE, _obj.Type);
  
  
      if (_obj.StartTime != null)
      {
        json.putLong(START_TIME, _obj.StartTime);
      }
  
  
      if (_obj.EndTime != null)
      {
        json.putLong(END_TIME, _obj.EndTime);
      }
  
  
      if (_obj.MachineId != null)
      {
        json.putString(MACHINE_ID, _obj.MachineId);
      }
  
  
      if (_obj.Goals != null)
      {
        json.put(
          GOALS, this.encodeList<Quest2_Goal>(_obj.Goals, typeof(Quest2_Goal)) 
        );
      }
      else
      {
        throw new Exception("Property cannot be non-null: Quest2_UserQuest.Goals");
      }
  
  
      json.putString(REWARD, _obj.Reward);
  
  
      json.putInt(STATUS, _obj.Status);
  
  
      if (_obj.Properties != null)
      {
        json.put(PROPERTIES, _obj.Properties);
      }
  
    }
  }
}
