using System.Text;

namespace Melnomex.Server.API {
    public class FB_ParseTokenReq : OWBody {
        public const string TYPE = "fb.parseToken";

        public FB_ParseTokenReq() : base("fb.parseToken") {

        }
        
        public string Token { get; set; }
        
        /// <summary>
        /// Writes only the token, as *** when set, so this text never carries it.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Token=" + (Token == null ? "" : "***"));
        }
    }

}
