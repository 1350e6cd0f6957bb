/*
 * A message body of type "test.longRes" with a nullable long X; when X is null, ParamString writes
 * ", X=" and nothing more.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class UnitTest_LongResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.longRes";

        public UnitTest_LongResponse() : 
                base("test.longRes") {
        }

        public Nullable<long> X {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
        }
    }
}
