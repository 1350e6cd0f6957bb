/*
 * A message body of type "test.listOfLongRes" holding a Values list of object; it has the same
 * layout as the request, and only the type string differs.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class UnitTest_ListOfLongResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.listOfLongRes";

        public UnitTest_ListOfLongResponse() : 
                base("test.listOfLongRes") {
        }

        public List<object> Values {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Values=" + OWObject.ListToString(this.Values));
        }
    }
}
