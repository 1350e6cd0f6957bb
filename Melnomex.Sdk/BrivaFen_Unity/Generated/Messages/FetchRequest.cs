using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Abstract; subclasses supply their own type, so this constructor never passes "freq" itself.
    /// </summary>
    public abstract class FetchRequest : OWBody {
        public const string TYPE = "freq";

        public FetchRequest(string _t) : base(_t) {

        }
        
        /// <summary>
        /// Skip and Limit are never null and print 0 when unset; SkipCount may print empty.
        /// </summary>
        public int Skip { get; set; }
        
        public bool? SkipCount { get; set; }
        
        public int Limit { get; set; }
        
        public Dictionary<string, object> Sort { get; set; }
        
        public Dictionary<string, object> Query { get; set; }
        
        public Dictionary<string, object> Select { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Skip=" + Skip);
s.Append(", SkipCount=" + SkipCount);
s.Append(", Limit=" + Limit);
s.Append(", Sort=" + Sort);
s.Append(", Query=" + Query);
s.Append(", Select=" + Select);
        }
    }

}
