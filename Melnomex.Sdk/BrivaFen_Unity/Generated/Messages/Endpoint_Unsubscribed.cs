using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Unsubscribed : RTPBody {
        public const string TYPE = "$.unsubscribed";

        public Endpoint_Unsubscribed() : base("$.unsubscribed") {

        }
        
        public string Topic { get; set; }
        
        public string Cid { get; set; }
        
        /// <summary>
        /// Mirrors Endpoint_Subscribed: base fields, then Topic and Cid; unset values print empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Topic=" + Topic);
s.Append(", Cid=" + Cid);
        }
    }

}
