using System.Text;

namespace Melnomex.Server.API {
    public class GetCollectionsMetadataRequest : RTPBody {
        public const string TYPE = "collection.getCollectionsMetadata";

        public GetCollectionsMetadataRequest() : base("collection.getCollectionsMetadata") {

        }
        
        public string Gid { get; set; }
        
        /// <summary>
        /// RTPBody fields first, then Gid; an unset Gid prints as ", Gid=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Gid=" + Gid);
        }
    }

}
