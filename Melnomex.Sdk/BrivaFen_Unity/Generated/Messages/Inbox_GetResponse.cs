using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_GetResponse : FetchResults {
        public const string TYPE = "inbox.getRes";

        public Inbox_GetResponse() : base("inbox.getRes") {

        }
        
        public List<Inbox_Message> Results { get; set; }
        
        /// <summary>
        /// FetchResults paging fields first, then Results via OWObject.ListToString.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Results=" + OWObject.ListToString(Results));
        }
    }

}
