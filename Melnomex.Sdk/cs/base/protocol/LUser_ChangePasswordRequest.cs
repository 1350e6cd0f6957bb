/*
 * Defines the "luser_changePassword" request, which carries the new Password.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_ChangePasswordRequest : OWBody {
    public const string TYPE = "luser_changePassword";
    public LUser_ChangePasswordRequest() : base("luser_changePassword") { }
    public string Password { get; set; }
    public override void ParamString(StringBuilder s) {
        // The password is masked. Null prints ", Password=", and any other value, even an empty
        // string, prints ", Password=***".
        s.Append(", Password=" + (Password == null ? "" : "***"));
    }
}
}
