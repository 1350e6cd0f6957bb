using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class GameCodec : CodecSupport {
      public const string ID = "_id";
      public const string NAME = "name";
      public const string PROPS = "props";
    
      public GameCodec() : base("game", typeof(Game)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        Game msg = (Game)obj;
        // The id lives under "_id", not "id", and both it and name are required.
        msg.Id = json.getString(ID, true);
        msg.Name = json.getString(NAME, true);
        msg.Props = (Dictionary<string, object>)json.get(PROPS, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          Game msg = (Game)obj;
        json.putString(ID, msg.Id);
        json.putString(NAME, msg.Name);
        // Props is put even when null.
        json.put(PROPS, msg.Props);
      }
    }
}
