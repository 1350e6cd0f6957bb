/*
 * A message body of type "test.listOfIntReq" carrying Values as a list of object, so this class
 * places no limit on element type; ParamString formats it with OWObject.ListToString.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class UnitTest_ListOfIntRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.listOfIntReq";

        public UnitTest_ListOfIntRequest() : 
                base("test.listOfIntReq") {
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
