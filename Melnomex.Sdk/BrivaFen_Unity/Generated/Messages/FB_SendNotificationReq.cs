using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class FB_SendNotificationReq : OWBody {
        public const string TYPE = "fb.sendNotification";

        public FB_SendNotificationReq() : base("fb.sendNotification") {

        }
        
        public string Tpl { get; set; }
        
        public Dictionary<string, object> Props { get; set; }
        
        /// <summary>
        /// Tpl then Props; the dictionary goes through its own ToString, and a null Tpl prints
        /// empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Tpl=" + Tpl);
s.Append(", Props=" + Props);
        }
    }

}
