using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class FB_VerifyPaymentReq : RTPBody {
        public const string TYPE = "fb.verifyPaymentReq";

        public FB_VerifyPaymentReq() : base("fb.verifyPaymentReq") {

        }
        
        public Dictionary<string, object> Data { get; set; }
        
        /// <summary>
        /// Base fields first, then Data, appended with Dictionary's own ToString rather than
        /// ListToString.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Data=" + Data);
        }
    }

}
