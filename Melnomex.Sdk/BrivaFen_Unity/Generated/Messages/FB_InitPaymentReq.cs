using System.Text;

namespace Melnomex.Server.API {
    public class FB_InitPaymentReq : RTPBody {
        public const string TYPE = "fb.initPaymentReq";

        /// <summary>
        /// Literal duplicates TYPE; change both together or they drift apart.
        /// </summary>
        public FB_InitPaymentReq() : base("fb.initPaymentReq") {

        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
