/*
 * A message body of type "test.longRequiredRes" with a plain long X, so ParamString always writes
 * a number, ", X=0" for a new instance.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class UnitTest_LongRequiredResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.longRequiredRes";

        public UnitTest_LongRequiredResponse() : 
                base("test.longRequiredRes") {
        }

        public long X {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
        }
    }
}
