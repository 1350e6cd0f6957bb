using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_FriendInvite : Inbox_Message {
        public const string TYPE = "inbox.fi";

        /// <summary>
        /// Literal repeats TYPE; both must stay identical for this subclass.
        /// </summary>
        public Inbox_FriendInvite() : base("inbox.fi") {

        }
        
        public string Cp { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Cp=" + Cp);
        }
    }

}
