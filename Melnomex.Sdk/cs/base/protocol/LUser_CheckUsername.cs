/*
 * Defines the "luser_checkUsername" request, which carries a single Username that ParamString
 * prints in full.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_CheckUsername : OWBody {
    public const string TYPE = "luser_checkUsername";
    public LUser_CheckUsername() : base("luser_checkUsername") { }
    public string Username { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Username=" + Username);
    }
}
}
