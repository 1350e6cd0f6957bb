using System.Text;

namespace Melnomex.Server.API {
    public class FacebookAuthInfo : OWObject {
        public const string TYPE = "_t_fbAuthInfo";

        public FacebookAuthInfo() : base("_t_fbAuthInfo") {

        }
        
        public string Token { get; set; }
        
        /// <summary>
        /// The token appears only as ***; a null token leaves the value blank.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Token=" + (Token == null ? "" : "***"));
        }
    }

}
