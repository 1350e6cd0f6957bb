/*
 * Defines the "luser_createUser" request: a username, a password and a string-keyed Props
 * dictionary of untyped values.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_CreateUser : OWBody {
    public const string TYPE = "luser_createUser";
    public LUser_CreateUser() : base("luser_createUser") { }
    public string Username { get; set; }
    public string Password { get; set; }
    public Dictionary<string,object> Props { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Username=" + Username);
        // Only the password is masked, becoming "***" whenever it is non-null; Username and Props
        // are written as they are.
        s.Append(", Password=" + (Password == null ? "" : "***"));
        s.Append(", Props=" + Props);
    }
}
}
