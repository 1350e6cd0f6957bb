/*
 * A message body of type "soc.hear", derived from RTPBody, carrying Msg and From strings and a
 * nullable IsPrivate flag.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    /// <summary>
    /// Notification that somebody said something to/in current slot.
    /// </summary>
    public class SocialHear : Melnomex.Server.API.RTPBody {
        public const string TYPE = "soc.hear";

        public SocialHear() : 
                base("soc.hear") {
        }

        public string Msg {
            get;
            set;
        }

        public string From {
            get;
            set;
        }

        /// <summary>
        /// Has three states: true, false, or null when unset; null prints as nothing after the
        /// equals sign, and the others print as True or False.
        /// </summary>
        public Nullable<bool> IsPrivate {
            get;
            set;
        }

        /// <summary>
        /// The base text comes first, then Msg, From and IsPrivate.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Msg=" + this.Msg);
            s.Append(", From=" + this.From);
            s.Append(", IsPrivate=" + this.IsPrivate);
        }
    }
}
