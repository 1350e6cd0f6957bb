using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class GameResponseCodec : CodecSupport {
      public const string GAME = "game";
    
      public GameResponseCodec() : base("gameRes", typeof(GameResponse)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        GameResponse msg = (GameResponse)obj;
        // game is optional: when it is absent or null, decode leaves Game untouched instead of
        // throwing.
        if (json.has(GAME) && json.get(GAME, false) != null) {
          msg.Game = (Game)getFactory().decode(json.getChild(GAME), typeof(Game));
        }
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          GameResponse msg = (GameResponse)obj;
          // Encode likewise omits game when it is null.
          if (msg.Game != null) {
            json.put(GAME, getFactory().encode(msg.Game, typeof(Game)));
          }
      }
    }
}
