using System.Text;

namespace Melnomex.Server.API {
    public class HasFacebookAssociationRequest : OWBody {
        public const string TYPE = "hasFacebookAssociation";

        public HasFacebookAssociationRequest() : base("hasFacebookAssociation") {

        }
        
        public string Fbtoken { get; set; }
        
        /// <summary>
        /// Fbtoken is the only field written; null prints as ", Fbtoken=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Fbtoken=" + Fbtoken);
        }
    }

}
