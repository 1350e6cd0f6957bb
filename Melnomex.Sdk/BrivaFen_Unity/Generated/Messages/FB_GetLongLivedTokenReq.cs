using System.Text;

namespace Melnomex.Server.API {
    public class FB_GetLongLivedTokenReq : RTPBody {
        public const string TYPE = "fb.getLongLivedTokenReq";

        public FB_GetLongLivedTokenReq() : base("fb.getLongLivedTokenReq") {

        }
        
        public string Token { get; set; }
        
        public override void ParamString(StringBuilder s) {
            // Base fields come first; the token shows only as ***, or blank when null.
            base.ParamString(s);
            s.Append(", Token=" + (Token == null ? "" : "***"));
        }
    }

}
