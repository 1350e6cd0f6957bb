using System.Text;

namespace Melnomex.Server.API {
    public class FB_GetLongLivedTokenRes : RTPBody {
        public const string TYPE = "fb.getLongLivedTokenRes";

        public FB_GetLongLivedTokenRes() : base("fb.getLongLivedTokenRes") {

        }
        
        public string Token { get; set; }
        
        public override void ParamString(StringBuilder s) {
            // Base fields first; the returned token is written only as ***, never in full.
            base.ParamString(s);
            s.Append(", Token=" + (Token == null ? "" : "***"));
        }
    }

}
