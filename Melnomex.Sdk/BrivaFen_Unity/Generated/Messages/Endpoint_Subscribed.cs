using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Subscribed : RTPBody {
        public const string TYPE = "$.subscribed";

        public Endpoint_Subscribed() : base("$.subscribed") {

        }
        
        public string Topic { get; set; }
        
        public string Cid { get; set; }
        
        /// <summary>
        /// Order is base fields, Topic, Cid. Null strings concatenate as empty, e.g. ", Cid=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Topic=" + Topic);
s.Append(", Cid=" + Cid);
        }
    }

}
