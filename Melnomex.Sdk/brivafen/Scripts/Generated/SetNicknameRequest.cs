/*
 * A message body of type "setNickname" carrying one Nickname string, which ParamString writes as
 * ", Nickname=value" after whatever the builder already holds.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class SetNicknameRequest : Melnomex.Server.API.OWBody {
        public const string TYPE = "setNickname";

        public SetNicknameRequest() : 
                base("setNickname") {
        }

        public string Nickname {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Nickname=" + this.Nickname);
        }
    }
}
