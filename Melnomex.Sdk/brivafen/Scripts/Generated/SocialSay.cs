/*
 * A message body of type "soc.say", derived from RTPBody, with Msg and To strings.
 */
namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// Request to send text to in-game chat.
    /// </summary>
    public class SocialSay : Melnomex.Server.API.RTPBody {
        public const string TYPE = "soc.say";

        public SocialSay() : 
                base("soc.say") {
        }

        public string Msg {
            get;
            set;
        }

        /// <summary>
        /// If To is left null, ParamString writes ", To=" with no value.
        /// </summary>
        public string To {
            get;
            set;
        }

        /// <summary>
        /// The base text comes first, then Msg and To.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Msg=" + this.Msg);
            s.Append(", To=" + this.To);
        }
    }
}
