/*
 * A message body of type "soc.personJoined" that extends RTPBody with one Uid string.
 */
namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// Notification that somebody joined a slot.
    /// </summary>
    public class SocialPersonJoined : Melnomex.Server.API.RTPBody {
        public const string TYPE = "soc.personJoined";

        public SocialPersonJoined() : 
                base("soc.personJoined") {
        }

        public string Uid {
            get;
            set;
        }

        /// <summary>
        /// The base is called first, so the Uid pair follows the base's own text.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Uid=" + this.Uid);
        }
    }
}
