using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Ping : RTPBody {
        public const string TYPE = "$.ping";

        /// <summary>
        /// Keep this literal in step with TYPE; it is duplicated, not referenced.
        /// </summary>
        public Endpoint_Ping() : base("$.ping") {

        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
