/*
 * A message body of type "soc.personLeft" that extends RTPBody with one Uid string, shaped exactly
 * like SocialPersonJoined; only the type string differs.
 */
namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// Notification that somebody left a slot.
    /// </summary>
    public class SocialPersonLeft : Melnomex.Server.API.RTPBody {
        public const string TYPE = "soc.personLeft";

        public SocialPersonLeft() : 
                base("soc.personLeft") {
        }

        public string Uid {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Uid=" + this.Uid);
        }
    }
}
