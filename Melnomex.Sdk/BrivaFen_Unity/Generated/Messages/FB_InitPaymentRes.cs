using System.Text;

namespace Melnomex.Server.API {
    public class FB_InitPaymentRes : RTPBody {
        public const string TYPE = "fb.initPaymentRes";

        public FB_InitPaymentRes() : base("fb.initPaymentRes") {

        }
        
        public string Oid { get; set; }
        
        /// <summary>
        /// RTPBody fields are written first, then Oid; a null Oid prints empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Oid=" + Oid);
        }
    }

}
