using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_AutoFriended : Inbox_Message {
        public const string TYPE = "inbox.af";

        public Inbox_AutoFriended() : base("inbox.af") {

        }
        
        public string Cp { get; set; }
        
        /// <summary>
        /// Inbox_Message fields first, then Cp; a null Cp prints empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Cp=" + Cp);
        }
    }

}
