using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class GetHandlerNamesResponse : OWBody {
        public const string TYPE = "handlerNames";

        public GetHandlerNamesResponse() : base("handlerNames") {

        }
        
        /// <summary>
        /// Elements are typed object; the list is printed through OWObject.ListToString.
        /// </summary>
        public List<object> Names { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Names=" + OWObject.ListToString(Names));
        }
    }

}
