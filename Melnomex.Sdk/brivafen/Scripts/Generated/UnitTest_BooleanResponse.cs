/*
 * A message body of type "test.booleanRes" holding one bool X, printed by ParamString as ",
 * X=True" or ", X=False".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class UnitTest_BooleanResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.booleanRes";

        public UnitTest_BooleanResponse() : 
                base("test.booleanRes") {
        }

        public bool X {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
        }
    }
}
