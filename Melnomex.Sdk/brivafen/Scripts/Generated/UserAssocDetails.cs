/*
 * A data object tagged "user.assocDetails" holding five strings, Luser, Fbuser, Iosuser, Droiduser
 * and Guser; each is set separately and may be null.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class UserAssocDetails : Melnomex.Server.API.OWObject {
        public const string TYPE = "user.assocDetails";

        public UserAssocDetails() : 
                base("user.assocDetails") {
        }

        public string Luser {
            get;
            set;
        }

        public string Fbuser {
            get;
            set;
        }

        public string Iosuser {
            get;
            set;
        }

        public string Droiduser {
            get;
            set;
        }

        public string Guser {
            get;
            set;
        }

        /// <summary>
        /// Prints all five in declaration order; with only Luser set to "x", the result is ",
        /// Luser=x, Fbuser=, Iosuser=, Droiduser=, Guser=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Luser=" + this.Luser);
            s.Append(", Fbuser=" + this.Fbuser);
            s.Append(", Iosuser=" + this.Iosuser);
            s.Append(", Droiduser=" + this.Droiduser);
            s.Append(", Guser=" + this.Guser);
        }
    }
}
