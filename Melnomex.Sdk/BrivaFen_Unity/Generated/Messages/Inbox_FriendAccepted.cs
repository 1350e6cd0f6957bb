using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_FriendAccepted : Inbox_Message {
        public const string TYPE = "inbox.fa";

        public Inbox_FriendAccepted() : base("inbox.fa") {

        }
        
        public string Cp { get; set; }
        
        /// <summary>
        /// Same layout as Inbox_AutoFriended; only the type string differs.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Cp=" + Cp);
        }
    }

}
