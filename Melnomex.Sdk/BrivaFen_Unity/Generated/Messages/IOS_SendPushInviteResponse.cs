using System.Text;

namespace Melnomex.Server.API {
    public class IOS_SendPushInviteResponse : OWBody {
        /// <summary>
        /// Reply type "ios:sentPushInvite" differs from the request's "sendPushInvite" wording.
        /// </summary>
        public const string TYPE = "ios:sentPushInvite";

        public IOS_SendPushInviteResponse() : base("ios:sentPushInvite") {

        }
        
        public string Sent { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Sent=" + Sent);
        }
    }

}
