/*
 * Defines the "luser_passwordChanged" body, which carries one Ltoken string that ParamString
 * prints as is.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_ChangePasswordResponse : OWBody {
    public const string TYPE = "luser_passwordChanged";
    public LUser_ChangePasswordResponse() : base("luser_passwordChanged") { }
    public string Ltoken { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Ltoken=" + Ltoken);
    }
}
}
