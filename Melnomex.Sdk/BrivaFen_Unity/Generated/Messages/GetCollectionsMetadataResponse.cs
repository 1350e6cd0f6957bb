using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// RTPBody reply carrying Collection entries; unlike the OWBody list replies, it calls base
    /// first.
    /// </summary>
    public class GetCollectionsMetadataResponse : RTPBody {
        public const string TYPE = "collection.collectionsMetadata";

        public GetCollectionsMetadataResponse() : base("collection.collectionsMetadata") {

        }
        
        public List<Collection> Collections { get; set; }
        
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Collections=" + OWObject.ListToString(Collections));
        }
    }

}
