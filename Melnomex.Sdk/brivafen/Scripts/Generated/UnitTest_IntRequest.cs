/*
 * A message body of type "test.intReq" with two nullable ints, X and Flag; with X 42 and Flag
 * unset, ParamString writes ", X=42, Flag=", since a null nullable concatenates as empty text.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    /// <summary>
    /// A request to respond with something.
    /// </summary>
    public class UnitTest_IntRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.intReq";

        public UnitTest_IntRequest() : 
                base("test.intReq") {
        }

        public Nullable<int> X {
            get;
            set;
        }

        public Nullable<int> Flag {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", X=" + this.X);
            s.Append(", Flag=" + this.Flag);
        }
    }
}
