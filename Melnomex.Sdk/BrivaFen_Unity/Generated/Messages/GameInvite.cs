using System.Text;

namespace Melnomex.Server.API {
    public class GameInvite : RTPBody {
        public const string TYPE = "inbox.sendGameInvite";

        public GameInvite() : base("inbox.sendGameInvite") {

        }
        
        public string Invitee { get; set; }
        
        public string Game { get; set; }
        
        public string Gid { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Invitee=" + Invitee);
// this.Game picks the string property over the Game type; base fields come first.
s.Append(", Game=" + this.Game);
s.Append(", Gid=" + Gid);
        }
    }

}
