namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// A request to respond with something.
    /// </summary>
    public class UnitTest_ArrayRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.arrayReq";

        public UnitTest_ArrayRequest() : 
                base("test.arrayReq") {
        }

        /// <summary>
        /// No fields, so nothing is appended.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }
}
