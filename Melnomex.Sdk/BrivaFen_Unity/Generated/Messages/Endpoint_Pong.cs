using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Pong : RTPBody {
        public const string TYPE = "$.pong";

        public Endpoint_Pong() : base("$.pong") {

        }

        /// <summary>
        /// Delegates entirely to RTPBody and adds nothing.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
