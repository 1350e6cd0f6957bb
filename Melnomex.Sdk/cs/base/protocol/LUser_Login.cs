/*
 * Defines the login request, with type string "_d_loginLuser", carrying a username and password.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_Login : OWBody {
    public const string TYPE = "_d_loginLuser";
    public LUser_Login() : base("_d_loginLuser") { }
    public string Username { get; set; }
    public string Password { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Username=" + Username);
        // A non-null password always prints as "***", and a null one as nothing.
        s.Append(", Password=" + (Password == null ? "" : "***"));
    }
}
}
