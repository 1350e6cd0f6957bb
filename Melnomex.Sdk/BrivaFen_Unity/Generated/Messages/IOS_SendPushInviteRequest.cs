using System.Text;

namespace Melnomex.Server.API {
    public class IOS_SendPushInviteRequest : OWBody {
        /// <summary>
        /// The type uses a colon separator, unlike the dotted names elsewhere; copy it exactly.
        /// </summary>
        public const string TYPE = "ios:sendPushInvite";

        public IOS_SendPushInviteRequest() : base("ios:sendPushInvite") {

        }
        
        public string To { get; set; }
        
        public string Message { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", To=" + To);
s.Append(", Message=" + Message);
        }
    }

}
