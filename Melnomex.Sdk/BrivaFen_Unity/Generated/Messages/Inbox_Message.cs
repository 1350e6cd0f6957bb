using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Abstract base for inbox entries; subclasses pass their own type, so "inbox.message" is never
    /// passed here.
    /// </summary>
    public abstract class Inbox_Message : OWObject {
        public const string TYPE = "inbox.message";

        public Inbox_Message(string _t) : base(_t) {

        }
        
        public OID Id { get; set; }
        
        public string T { get; set; }
        
        public string U { get; set; }
        
        public bool? Read { get; set; }
        
        public Dictionary<string, object> Props { get; set; }
        
        /// <summary>
        /// The subclasses shown call this first, so these fields lead their output.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Id=" + Id);
s.Append(", T=" + T);
s.Append(", U=" + U);
s.Append(", Read=" + Read);
s.Append(", Props=" + Props);
        }
    }

}
