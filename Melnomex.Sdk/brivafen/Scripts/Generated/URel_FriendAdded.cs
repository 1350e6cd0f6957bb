/*
 * A message body of type "urel.friendAdded" with one Uid string; URel_FriendRemoved has the same
 * shape and differs only in its type string.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_FriendAdded : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.friendAdded";

        public URel_FriendAdded() : 
                base("urel.friendAdded") {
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
