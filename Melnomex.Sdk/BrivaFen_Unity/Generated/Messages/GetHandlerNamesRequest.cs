using System.Text;

namespace Melnomex.Server.API {
    public class GetHandlerNamesRequest : OWBody {
        public const string TYPE = "_d_getHandlerNames";

        public GetHandlerNamesRequest() : base("_d_getHandlerNames") {

        }

        /// <summary>
        /// Nothing to append: no fields and no base call.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }

}
