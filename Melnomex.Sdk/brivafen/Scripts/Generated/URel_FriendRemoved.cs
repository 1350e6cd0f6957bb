/*
 * A message body of type "urel.friendRemoved" holding one Uid string, which ParamString writes as
 * ", Uid=value", or ", Uid=" when null.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_FriendRemoved : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.friendRemoved";

        public URel_FriendRemoved() : 
                base("urel.friendRemoved") {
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
