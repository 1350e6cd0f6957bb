/*
 * A message body of type "test.longReq" with nullable longs X and Flag; values beyond the int
 * range fit here, so X 5000000000 prints ", X=5000000000", and an unset Flag prints ", Flag=".
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    /// <summary>
    /// A request to respond with something.
    /// </summary>
    public class UnitTest_LongRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.longReq";

        public UnitTest_LongRequest() : 
                base("test.longReq") {
        }

        public Nullable<long> X {
            get;
            set;
        }

        public Nullable<long> Flag {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
            s.Append(", Flag=" + this.Flag);
        }
    }
}
