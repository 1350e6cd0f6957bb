/*
 * A message body of type "getSmallPlayerCardCasinoRes" with Nickname, ProfilePicture, Uid and Game
 * strings and a nullable XpLevel.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class SmallPlayerCardCasinoResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "getSmallPlayerCardCasinoRes";

        public SmallPlayerCardCasinoResponse() : 
                base("getSmallPlayerCardCasinoRes") {
        }

        public string Nickname {
            get;
            set;
        }

        public string ProfilePicture {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a missing level prints as an empty value rather than as 0.
        /// </summary>
        public Nullable<int> XpLevel {
            get;
            set;
        }

        public string Uid {
            get;
            set;
        }

        public string Game {
            get;
            set;
        }

        /// <summary>
        /// Writes the fields in declaration order; for example ", Nickname=n, ProfilePicture=p,
        /// XpLevel=7, Uid=u, Game=g".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Nickname=" + this.Nickname);
            s.Append(", ProfilePicture=" + this.ProfilePicture);
            s.Append(", XpLevel=" + this.XpLevel);
            s.Append(", Uid=" + this.Uid);
            s.Append(", Game=" + this.Game);
        }
    }
}
