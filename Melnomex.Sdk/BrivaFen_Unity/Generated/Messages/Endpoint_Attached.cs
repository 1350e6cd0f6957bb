using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Attached : RTPBody {
        public const string TYPE = "$.attached";

        /// <summary>
        /// Repeats the TYPE literal rather than referencing it; keep both identical.
        /// </summary>
        public Endpoint_Attached() : base("$.attached") {

        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
