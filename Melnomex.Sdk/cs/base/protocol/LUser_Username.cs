/*
 * Defines the "luser_username" body, whose single int Status prints as 0 when never set.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_Username : OWBody {
    public const string TYPE = "luser_username";
    public LUser_Username() : base("luser_username") { }
    public int Status { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Status=" + Status);
    }
}
}
