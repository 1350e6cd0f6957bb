/*
 * A message body of type "test.intRequiredRes" whose X is a plain int, so ParamString always
 * prints a number, 0 when it was never set.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class UnitTest_IntRequiredResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.intRequiredRes";

        public UnitTest_IntRequiredResponse() : 
                base("test.intRequiredRes") {
        }

        public int X {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
        }
    }
}
