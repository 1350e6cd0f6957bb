using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_GetThread : FetchRequest {
        public const string TYPE = "inbox.getThread";

        public Inbox_GetThread() : base("inbox.getThread") {

        }
        
        public string Uid { get; set; }
        
        /// <summary>
        /// Paging fields from FetchRequest first, then Uid.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Uid=" + Uid);
        }
    }

}
