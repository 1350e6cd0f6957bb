/*
 * A message body of type "getSmallPlayerCardGame" carrying Uid and Game strings, one field more
 * than the casino request; ParamString prints them as ", Uid=value, Game=value".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class SmallPlayerCardGameRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "getSmallPlayerCardGame";

        public SmallPlayerCardGameRequest() : 
                base("getSmallPlayerCardGame") {
        }

        public string Uid {
            get;
            set;
        }

        public string Game {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Uid=" + this.Uid);
            s.Append(", Game=" + this.Game);
        }
    }
}
