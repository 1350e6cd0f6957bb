/*
 * A message body of type "test.listOfLongReq" with Values as a list of object, so elements are not
 * typed here; ParamString passes the list to OWObject.ListToString.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class UnitTest_ListOfLongRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.listOfLongReq";

        public UnitTest_ListOfLongRequest() : 
                base("test.listOfLongReq") {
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
