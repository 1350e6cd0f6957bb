using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class GetBundleInstancesRes : OWBody {
        public const string TYPE = "getBundleInstancesRes";

        public GetBundleInstancesRes() : base("getBundleInstancesRes") {

        }
        
        public List<Bundle_Instance> List { get; set; }
        
        public override void ParamString(StringBuilder s) {
            // Elements are formatted through OWObject.ListToString, not List.ToString.
            s.Append(", List=" + OWObject.ListToString(List));
        }
    }

}
