using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Subscribe : RTPBody {
        public const string TYPE = "$.subscribe";

        public Endpoint_Subscribe() : base("$.subscribe") {

        }
        
        public string Topic { get; set; }
        
        /// <summary>
        /// Base fields come first, then Topic; a null Topic prints as "Topic=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Topic=" + Topic);
        }
    }

}
