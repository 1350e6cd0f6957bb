/*
 * A message body of type "test.booleanReq" with one non-nullable bool X, which defaults to false,
 * so a fresh instance prints ", X=False".
 */
namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// A request to respond with something.
    /// </summary>
    public class UnitTest_BooleanRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.booleanReq";

        public UnitTest_BooleanRequest() : 
                base("test.booleanReq") {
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
