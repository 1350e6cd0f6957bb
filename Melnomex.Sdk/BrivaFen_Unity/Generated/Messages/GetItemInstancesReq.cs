using System.Text;

namespace Melnomex.Server.API {
    public class GetItemInstancesReq : OWBody {
        public const string TYPE = "getItemInstancesReq";

        public GetItemInstancesReq() : base("getItemInstancesReq") {

        }
        
        public string Item { get; set; }
        
        public string Itype { get; set; }
        
        public string Gid { get; set; }
        
        /// <summary>
        /// Item, Itype and Gid print in that order; any null one prints empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Item=" + Item);
s.Append(", Itype=" + Itype);
s.Append(", Gid=" + Gid);
        }
    }

}
