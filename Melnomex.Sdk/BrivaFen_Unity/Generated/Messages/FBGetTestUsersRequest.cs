using System.Text;

namespace Melnomex.Server.API {
    public class FBGetTestUsersRequest : OWBody {
        public const string TYPE = "_d_getTestUsers";

        public FBGetTestUsersRequest() : base("_d_getTestUsers") {

        }

        /// <summary>
        /// Appends nothing; there are no fields to list.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }

}
