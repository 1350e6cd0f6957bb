/*
 * A data object tagged "user.changeableDetails" with four strings: Nickname, Firstname, Lastname
 * and Email.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class UserChangeableDetails : Melnomex.Server.API.OWObject {
        public const string TYPE = "user.changeableDetails";

        public UserChangeableDetails() : 
                base("user.changeableDetails") {
        }

        public string Nickname {
            get;
            set;
        }

        public string Firstname {
            get;
            set;
        }

        public string Lastname {
            get;
            set;
        }

        public string Email {
            get;
            set;
        }

        /// <summary>
        /// All four values are written into the builder exactly as stored, in declaration order,
        /// with empty text for any that are null; the base ParamString is not called.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Nickname=" + this.Nickname);
            s.Append(", Firstname=" + this.Firstname);
            s.Append(", Lastname=" + this.Lastname);
            s.Append(", Email=" + this.Email);
        }
    }
}
