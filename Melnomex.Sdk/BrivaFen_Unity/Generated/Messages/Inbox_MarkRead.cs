using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// OWBody request, not an Inbox_Message; it carries only Mid.
    /// </summary>
    public class Inbox_MarkRead : OWBody {
        public const string TYPE = "inbox.markRead";

        public Inbox_MarkRead() : base("inbox.markRead") {

        }
        
        public string Mid { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Mid=" + Mid);
        }
    }

}
