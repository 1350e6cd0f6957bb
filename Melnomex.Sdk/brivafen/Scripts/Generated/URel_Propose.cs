/*
 * A message body of type "urel.propose" carrying a single Uid string, appended by ParamString as
 * ", Uid=value".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_Propose : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.propose";

        public URel_Propose() : 
                base("urel.propose") {
        }

        public string Uid {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Uid=" + this.Uid);
        }
    }
}
