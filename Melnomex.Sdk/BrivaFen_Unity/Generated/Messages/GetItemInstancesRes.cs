using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class GetItemInstancesRes : OWBody {
        public const string TYPE = "getItemInstancesRes";

        public GetItemInstancesRes() : base("getItemInstancesRes") {

        }
        
        /// <summary>
        /// Same shape as GetBundleInstancesRes but holding Item_Instance elements.
        /// </summary>
        public List<Item_Instance> List { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", List=" + OWObject.ListToString(List));
        }
    }

}
