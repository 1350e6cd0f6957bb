using System.Text;

namespace Melnomex.Server.API {
    public class GetBundleInstancesReq : OWBody {
        public const string TYPE = "getBundleInstancesReq";

        public GetBundleInstancesReq() : base("getBundleInstancesReq") {

        }
        
        public string Bundle { get; set; }
        
        /// <summary>
        /// Only Bundle is written; a null Bundle yields ", Bundle=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Bundle=" + Bundle);
        }
    }

}
