/*
 * A message body of type "test.intRes" whose X is a nullable int; unlike the required variant, it
 * prints nothing after "X=" when null.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class UnitTest_IntResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.intRes";

        public UnitTest_IntResponse() : 
                base("test.intRes") {
        }

        public Nullable<int> X {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
        }
    }
}
