using System.Text;

namespace Melnomex.Server.API {
    public class GetServerInfo : OWBody {
        public const string TYPE = "getServerInfo";

        public GetServerInfo() : base("getServerInfo") {

        }

        /// <summary>
        /// Appends nothing; the request has no fields and skips base.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }

}
