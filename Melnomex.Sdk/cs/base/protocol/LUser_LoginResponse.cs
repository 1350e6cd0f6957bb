/*
 * Defines the "luserAuth" body, which carries a Token that ParamString masks to "***" unless it is
 * null.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_LoginResponse : OWBody {
    public const string TYPE = "luserAuth";
    public LUser_LoginResponse() : base("luserAuth") { }
    public string Token { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Token=" + (Token == null ? "" : "***"));
    }
}
}
