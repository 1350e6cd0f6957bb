/*
 * Defines the "_t_luAuthInfo" object, which holds a username, password and token.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LocalUserAuthInfo : OWObject {
    public const string TYPE = "_t_luAuthInfo";
    public LocalUserAuthInfo() : base("_t_luAuthInfo") { }
    public string Username { get; set; }
    public string Password { get; set; }
    public string Token { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Username=" + Username);
        // Each secret is masked on its own, printing "***" when non-null and nothing when null,
        // while Username is printed in full.
        s.Append(", Password=" + (Password == null ? "" : "***"));
        s.Append(", Token=" + (Token == null ? "" : "***"));
    }
}
}
