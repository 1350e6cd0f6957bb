using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class FB_GetEnabledStoriesRes : OWBody {
        public const string TYPE = "fb.getEnabledStoriesRes";

        public FB_GetEnabledStoriesRes() : base("fb.getEnabledStoriesRes") {

        }
        
        public List<FB_Story> Stories { get; set; }
        
        public override void ParamString(StringBuilder s) {
            // Stories may be null; how that prints depends on OWObject.ListToString.
            s.Append(", Stories=" + OWObject.ListToString(Stories));
        }
    }

}
