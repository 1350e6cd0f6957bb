using System.Text;

namespace Melnomex.Server.API {
    public class GuestAuthInfo : OWObject {
        public const string TYPE = "_t_guestAuthInfo";

        public GuestAuthInfo() : base("_t_guestAuthInfo") {

        }
        
        public string Token { get; set; }
        
        /// <summary>
        /// Keeps the guest token out of this text: *** when set, blank when null.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Token=" + (Token == null ? "" : "***"));
        }
    }

}
