using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Abstract; subclasses pass their own type, and "fres" is never passed by this constructor.
    /// </summary>
    public abstract class FetchResults : OWBody {
        public const string TYPE = "fres";

        public FetchResults(string _t) : base(_t) {

        }
        
        public int Skip { get; set; }
        
        public int Limit { get; set; }
        
        public Dictionary<string, object> Sort { get; set; }
        
        public long? Total { get; set; }
        
        public Dictionary<string, object> Query { get; set; }
        
        public Dictionary<string, object> Select { get; set; }
        
        /// <summary>
        /// Total is nullable: with Skip=0, Limit=20 and no total, the output holds ", Total=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Skip=" + Skip);
s.Append(", Limit=" + Limit);
s.Append(", Sort=" + Sort);
s.Append(", Total=" + Total);
s.Append(", Query=" + Query);
s.Append(", Select=" + Select);
        }
    }

}
