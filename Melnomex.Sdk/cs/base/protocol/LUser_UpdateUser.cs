/*
 * Defines the "luser_updateUser" request with Username and Password. ParamString prints the name,
 * and the password only as "***", or as nothing when it is null.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_UpdateUser : OWBody {
    public const string TYPE = "luser_updateUser";
    public LUser_UpdateUser() : base("luser_updateUser") { }
    public string Username { get; set; }
    public string Password { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Username=" + Username);
        s.Append(", Password=" + (Password == null ? "" : "***"));
    }
}
}
