using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Disconnected : RTPBody {
        public const string TYPE = "$.disconnected";

        public Endpoint_Disconnected() : base("$.disconnected") {

        }

        /// <summary>
        /// No payload fields, so only the RTPBody part is written.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
