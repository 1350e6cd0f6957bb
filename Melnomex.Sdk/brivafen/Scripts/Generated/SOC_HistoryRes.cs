/*
 * A message body of type "soc.history" whose Results list holds SOC_InboxChatEntry objects;
 * ParamString formats the list through OWObject.ListToString rather than the list's own ToString.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class SOC_HistoryRes : Melnomex.Server.API.OWBody {
        public const string TYPE = "soc.history";

        public SOC_HistoryRes() : 
                base("soc.history") {
        }

        public List<SOC_InboxChatEntry> Results {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Results=" + OWObject.ListToString(this.Results));
        }
    }
}
