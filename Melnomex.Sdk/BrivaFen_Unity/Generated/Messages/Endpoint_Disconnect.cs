using System.Text;

namespace Melnomex.Server.API {
    public class Endpoint_Disconnect : RTPBody {
        public const string TYPE = "$.disconnect";

        /// <summary>
        /// The literal passed to base must stay equal to TYPE.
        /// </summary>
        public Endpoint_Disconnect() : base("$.disconnect") {

        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
