using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_Leaderboard : Inbox_Message {
        public const string TYPE = "inbox.lb";

        public Inbox_Leaderboard() : base("inbox.lb") {

        }
        
        public string Ni { get; set; }
        
        public string Ty { get; set; }
        
        public string Pe { get; set; }
        
        /// <summary>
        /// Po and Wi are nullable, unlike the counts in Inbox_GiftSummary; null prints empty.
        /// </summary>
        public int? Po { get; set; }
        
        public int? Wi { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Ni=" + Ni);
s.Append(", Ty=" + Ty);
s.Append(", Pe=" + Pe);
s.Append(", Po=" + Po);
s.Append(", Wi=" + Wi);
        }
    }

}
