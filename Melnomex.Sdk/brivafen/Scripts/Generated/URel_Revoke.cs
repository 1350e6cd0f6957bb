/*
 * A message body of type "urel.revoke" with Uid and Rid strings, laid out exactly like
 * URel_Accept; ParamString writes ", Uid=value, Rid=value".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_Revoke : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.revoke";

        public URel_Revoke() : 
                base("urel.revoke") {
        }

        public string Uid {
            get;
            set;
        }

        public string Rid {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Uid=" + this.Uid);
            s.Append(", Rid=" + this.Rid);
        }
    }
}
