/*
 * Reads and writes a Quest2_Goal under the tag "quest2.goal". Description, reward and the active
 * flag are read with the required form of the getters and are always written. The properties map,
 * completion percentage ("pct"), collect flag and status are optional: they may come back null and
 * are written only when set, so their keys are left out otherwise.
 */
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Quest {
    public class Quest2_GoalCodec : CodecSupport {


  public const string DESCRIPTION = "desc";
  public const string PROPERTIES = "props";
  public const string REWARD = "reward";
  public const string ACTIVE = "active";
  public const string PERCENTAGE_COMPLETE = "pct";
  public const string COLLECT = "collect";
  public const string STATUS = "status";

  public Quest2_GoalCodec()
  : base("quest2.goal", typeof(Quest2_Goal))
  {}


  public override void decode(JsonObject json, object obj)
  {
      Quest2_Goal _obj = (Quest2_Goal)obj;

      _obj.Description = json.getString(DESCRIPTION, true);
      // This is a direct cast, so null stays null, but a value that is not a
      // Dictionary<string,object> throws InvalidCastException.
      _obj.Properties = (Dictionary<string,object>)json.get(PROPERTIES);
      _obj.Reward = json.getString(REWARD, true);
      // .Value throws if getBoolean returns null, so a goal without "active" cannot be decoded.
      _obj.Active = json.getBoolean(ACTIVE, true).Value;
      _obj.PercentageComplete = json.getInt(PERCENTAGE_COMPLETE);
      _obj.Collect = json.getBoolean(COLLECT);
      _obj.Status = json.getInt(STATUS);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      Quest2_Goal _obj = (Quest2_Goal)obj;

  
      json.putString(DESCRIPTION, _obj.Description);
  
  
      if (_obj.Properties != null)
      {
        json.put(PROPERTIES, _obj.Properties);
      }
  
  
      json.putString(REWARD, _obj.Reward);
  
  
      json.putBoolean(ACTIVE, _obj.Active);
  
  
      if (_obj.PercentageComplete != null)
      {
        json.putInt(PERCENTAGE_COMPLETE, _obj.PercentageComplete);
      }
  
  
      if (_obj.Collect != null)
      {
        json.putBoolean(COLLECT, _obj.Collect);
      }
  
  
      if (_obj.Status != null)
      {
        json.putInt(STATUS, _obj.Status);
      }
  
    }
  }
}
