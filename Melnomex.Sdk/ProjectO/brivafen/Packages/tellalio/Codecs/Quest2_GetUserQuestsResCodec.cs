/*
 * Converts a Quest2_GetUserQuestsRes to and from a JsonObject under the tag
 * "quest2.getUserQuestsRes". Its single field is the quest list under "quests", and it is required
 * in both directions. Elements are passed as Quest2_UserQuest through decodeList and encodeList,
 * and a missing or null list throws.
 */
using System;
using Melnomex.Server;
using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Quest {
    public class Quest2_GetUserQuestsResCodec : CodecSupport {


  public const string QUESTS = "quests";

  public Quest2_GetUserQuestsResCodec()
  : base("quest2.getUserQuestsRes", typeof(Quest2_GetUserQuestsRes))
  {}


  public override void decode(JsonObject json, object obj)
  {
      Quest2_GetUserQuestsRes _obj = (Quest2_GetUserQuestsRes)obj;

      // Checking has alone would not be enough, so a key that is present with a null value also
      // counts as missing and reaches the throw.
      if (json.has(QUESTS) && json.get(QUESTS) != null)
      {
        _obj.Quests = this.decodeList<Quest2_UserQuest>(
            json, QUESTS, typeof(Quest2_UserQuest), true
        );
      }
      else
      {
        throw new Exception("Missing required value in encoding: Quest2_GetUserQuestsRes.Quests");
      }

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      Quest2_GetUserQuestsRes _obj = (Quest2_GetUserQuestsRes)obj;

      if (_obj.Quests != null)
      {
        json.put(
          QUESTS, this.encodeList<Quest2_UserQuest>(_obj.Quests, typeof(Quest2_UserQuest)) 
        );
      }
      else
      {
        throw new Exception("Property cannot be non-null: Quest2_GetUserQuestsRes.Quests");
      }
    }
  }
}
