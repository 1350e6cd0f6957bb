using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Same shape as Inbox_GetResponse; only the type string differs.
    /// </summary>
    public class Inbox_GetThreadResponse : FetchResults {
        public const string TYPE = "inbox.thread";

        public Inbox_GetThreadResponse() : base("inbox.thread") {

        }
        
        public List<Inbox_Message> Results { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Results=" + OWObject.ListToString(Results));
        }
    }

}
