/*
 * A message body of type "urel.relationships" with two lists of object, Accepted and Proposed.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_Relationships : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.relationships";

        public URel_Relationships() : 
                base("urel.relationships") {
        }

        public List<object> Accepted {
            get;
            set;
        }

        public List<object> Proposed {
            get;
            set;
        }

        /// <summary>
        /// Both lists go through OWObject.ListToString, Accepted first; because the element type is
        /// object, nothing in this class limits what either list holds.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Accepted=" + OWObject.ListToString(this.Accepted));
            s.Append(", Proposed=" + OWObject.ListToString(this.Proposed));
        }
    }
}
