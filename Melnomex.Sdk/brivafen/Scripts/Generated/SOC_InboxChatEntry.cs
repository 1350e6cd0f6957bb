/*
 * A data object tagged "soc.inboxChatEntry" holding From, To and Msg strings plus a Props
 * dictionary; it is the element type of SOC_HistoryRes.Results.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class SOC_InboxChatEntry : Melnomex.Server.API.OWObject {
        public const string TYPE = "soc.inboxChatEntry";

        public SOC_InboxChatEntry() : 
                base("soc.inboxChatEntry") {
        }

        public string From {
            get;
            set;
        }

        public string To {
            get;
            set;
        }

        public string Msg {
            get;
            set;
        }

        public Dictionary<string, object> Props {
            get;
            set;
        }

        /// <summary>
        /// The strings print as they are and Props prints through its ToString, so with From "a",
        /// To "b" and Msg "hi" the output starts ", From=a, To=b, Msg=hi".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", From=" + this.From);
            s.Append(", To=" + this.To);
            s.Append(", Msg=" + this.Msg);
            s.Append(", Props=" + this.Props);
        }
    }
}
