/*
 * A message body of type "test.listOfIntRes" holding Values as a list of object, printed by
 * ParamString through OWObject.ListToString with no base text first.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class UnitTest_ListOfIntResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.listOfIntRes";

        public UnitTest_ListOfIntResponse() : 
                base("test.listOfIntRes") {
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
