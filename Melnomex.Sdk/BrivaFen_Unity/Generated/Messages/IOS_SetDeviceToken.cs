using System.Text;

namespace Melnomex.Server.API {
    public class IOS_SetDeviceToken : OWBody {
        public const string TYPE = "ios:setDeviceToken";

        public IOS_SetDeviceToken() : base("ios:setDeviceToken") {

        }
        
        public string Token { get; set; }
        
        /// <summary>
        /// Only Token is written, with no base call before it.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Token=" + Token);
        }
    }

}
