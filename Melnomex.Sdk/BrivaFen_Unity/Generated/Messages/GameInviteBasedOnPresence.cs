using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// OWBody variant of GameInvite with only Invitee; ParamString makes no base call.
    /// </summary>
    public class GameInviteBasedOnPresence : OWBody {
        public const string TYPE = "inbox.sendGameInviteBasedOnPresence";

        public GameInviteBasedOnPresence() : base("inbox.sendGameInviteBasedOnPresence") {

        }
        
        public string Invitee { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Invitee=" + Invitee);
        }
    }

}
