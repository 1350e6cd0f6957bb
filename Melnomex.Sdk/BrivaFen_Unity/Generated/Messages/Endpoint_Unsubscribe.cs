using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Unsubscribe : RTPBody {
        public const string TYPE = "$.unsubscribe";

        public Endpoint_Unsubscribe() : base("$.unsubscribe") {

        }
        
        public string Topic { get; set; }
        
        /// <summary>
        /// Calls base first so RTPBody fields precede Topic in the output.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Topic=" + Topic);
        }
    }

}
