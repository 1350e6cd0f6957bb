using System.Text;

namespace Melnomex.Server.API {
    public class GuestUserResponse : OWBody {
        public const string TYPE = "guestUser";

        public GuestUserResponse() : base("guestUser") {

        }
        
        public string Gtoken { get; set; }
        
        /// <summary>
        /// Only Gtoken is written, with no base call before it.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Gtoken=" + Gtoken);
        }
    }

}
