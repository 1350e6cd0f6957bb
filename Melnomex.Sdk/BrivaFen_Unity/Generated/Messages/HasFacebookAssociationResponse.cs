using System.Text;

namespace Melnomex.Server.API {
    public class HasFacebookAssociationResponse : OWBody {
        public const string TYPE = "hasFacebookAssociationRes";

        public HasFacebookAssociationResponse() : base("hasFacebookAssociationRes") {

        }
        
        /// <summary>
        /// Non-nullable bool, so an unset value reads false and prints "False".
        /// </summary>
        public bool Fbassoc { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Fbassoc=" + Fbassoc);
        }
    }

}
