using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Detach : RTPBody {
        public const string TYPE = "$.detach";

        public Endpoint_Detach() : base("$.detach") {

        }

        /// <summary>
        /// Adds no fields of its own; output is whatever RTPBody appends.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
