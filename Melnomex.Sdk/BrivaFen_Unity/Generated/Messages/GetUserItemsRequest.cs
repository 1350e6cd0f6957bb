using System.Text;

namespace Melnomex.Server.API {
    public class GetUserItemsRequest : RTPBody {
        public const string TYPE = "collection.getUserItems";

        public GetUserItemsRequest() : base("collection.getUserItems") {

        }
        
        public string Gid { get; set; }
        
        /// <summary>
        /// Base fields first, then Gid; a null Gid prints as ", Gid=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Gid=" + Gid);
        }
    }

}
