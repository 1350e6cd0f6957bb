/*
 * A message body of type "getSmallPlayerCardCasino" carrying one Uid string;
 * SmallPlayerCardCasinoResponse uses the same text with "Res" appended as its type.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class SmallPlayerCardCasinoRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "getSmallPlayerCardCasino";

        public SmallPlayerCardCasinoRequest() : 
                base("getSmallPlayerCardCasino") {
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
