using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class FriendEntryCodec : CodecSupport {
      public const string GAME = "game";
      public const string GID = "gid";
      public const string PROPS = "props";
    
      public FriendEntryCodec() : base("pres.t.FriendEntry", typeof(FriendEntry)) {
      }
    
      /// <summary>
      /// Every field here is read as optional.
      /// </summary>
      public override void decode(JsonObject json, object obj) {
        FriendEntry msg = (FriendEntry)obj;
        msg.Game = json.getString(GAME, false);
        msg.Gid = json.getString(GID, false);
        msg.Props = (Dictionary<string, object>)json.get(PROPS, false);
    
        msg.Json = json;
      }
    
      /// <summary>
      /// Null fields are skipped, so an entry with nothing set encodes to an empty object.
      /// </summary>
      public override void encode(object obj, JsonObject json) {
          FriendEntry msg = (FriendEntry)obj;
          if (msg.Game != null) {
            json.putString(GAME, msg.Game);
          }
          if (msg.Gid != null) {
            json.putString(GID, msg.Gid);
          }
          if (msg.Props != null) {
            json.put(PROPS, msg.Props);
          }
      }
    }
}
