using System.Text;

namespace Melnomex.Server.API {
    public class FB_VerifyPaymentRes : RTPBody {
        public const string TYPE = "fb.verifyPaymentRes";

        public FB_VerifyPaymentRes() : base("fb.verifyPaymentRes") {

        }
        
        /// <summary>
        /// Non-nullable, so an unset Valid reads false; bool prints as "True" or "False".
        /// </summary>
        public bool Valid { get; set; }
        
        public string Oid { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Valid=" + Valid);
s.Append(", Oid=" + Oid);
        }
    }

}
