using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_GiftSummary : Inbox_Message {
        public const string TYPE = "inbox.gm";

        public Inbox_GiftSummary() : base("inbox.gm") {

        }
        
        /// <summary>
        /// All four are non-nullable ints, so an unset count prints 0, not empty.
        /// </summary>
        public int Gi { get; set; }
        
        public int Gi24 { get; set; }
        
        public int Co { get; set; }
        
        public int Co24 { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Gi=" + Gi);
s.Append(", Gi24=" + Gi24);
s.Append(", Co=" + Co);
s.Append(", Co24=" + Co24);
        }
    }

}
