/*
 * A message body of type "urel.accept" with Uid and Rid strings; it has the same shape as
 * URel_Revoke, and only the type string tells the two apart.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_Accept : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.accept";

        public URel_Accept() : 
                base("urel.accept") {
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
