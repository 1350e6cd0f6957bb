using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class GameInviteCodec : CodecSupport {
      public const string INVITEE = "invitee";
      public const string GAME = "game";
      public const string GID = "gid";
    
      public GameInviteCodec() : base("inbox.sendGameInvite", typeof(GameInvite)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        // RTPBody fields are read first here and written first in encode.
        factory.decode(json, typeof(RTPBody), obj);
        GameInvite msg = (GameInvite)obj;
        // invitee, game and gid are all required here, whereas FriendEntry reads game and gid as
        // optional.
        msg.Invitee = json.getString(INVITEE, true);
        msg.Game = json.getString(GAME, true);
        msg.Gid = json.getString(GID, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
        factory.encode(obj, typeof(RTPBody), json);
          GameInvite msg = (GameInvite)obj;
          json.putString(INVITEE, msg.Invitee);
          json.putString(GAME, msg.Game);
          json.putString(GID, msg.Gid);
      }
    }
}
