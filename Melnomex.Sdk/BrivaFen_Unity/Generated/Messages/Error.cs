using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class Error : OWBody {
        public const string TYPE = "error";

        public Error() : base("error") {

        }
        
        /// <summary>
        /// Payload field, distinct from the TYPE constant "error" that names this message.
        /// </summary>
        public string Type { get; set; }
        
        public int Code { get; set; }
        
        public string Msg { get; set; }
        
        public Dictionary<string, object> Props { get; set; }
        
        /// <summary>
        /// No base call; only these four fields are written.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Type=" + Type);
s.Append(", Code=" + Code);
s.Append(", Msg=" + Msg);
s.Append(", Props=" + Props);
        }
    }

}
