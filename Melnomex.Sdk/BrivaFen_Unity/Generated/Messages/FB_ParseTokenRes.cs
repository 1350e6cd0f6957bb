using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class FB_ParseTokenRes : OWBody {
        public const string TYPE = "fb.parsedToken";

        public FB_ParseTokenRes() : base("fb.parsedToken") {

        }
        
        public Dictionary<string, object> Parsed { get; set; }
        
        /// <summary>
        /// The dictionary is appended through its own ToString, not ListToString.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Parsed=" + Parsed);
        }
    }

}
