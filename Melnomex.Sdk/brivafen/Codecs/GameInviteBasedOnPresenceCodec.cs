using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class GameInviteBasedOnPresenceCodec : CodecSupport {
      public const string INVITEE = "invitee";
    
      public GameInviteBasedOnPresenceCodec() : base("inbox.sendGameInviteBasedOnPresence", typeof(GameInviteBasedOnPresence)) {
      }
    
      /// <summary>
      /// Unlike GameInviteCodec, this has no RTPBody step; invitee is its only field and is
      /// required.
      /// </summary>
      public override void decode(JsonObject json, object obj) {
        GameInviteBasedOnPresence msg = (GameInviteBasedOnPresence)obj;
        msg.Invitee = json.getString(INVITEE, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          GameInviteBasedOnPresence msg = (GameInviteBasedOnPresence)obj;
          json.putString(INVITEE, msg.Invitee);
      }
    }
}
