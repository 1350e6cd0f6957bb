using System.Text;

namespace Melnomex.Server.API {
    public class FB_SendNotificationRes : OWBody {
        public const string TYPE = "fb.sendNotificationRes";

        public FB_SendNotificationRes() : base("fb.sendNotificationRes") {

        }
        
        /// <summary>
        /// A plain string, not a bool or code; null prints as "Status=".
        /// </summary>
        public string Status { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Status=" + Status);
        }
    }

}
