/*
 * Defines the "luser_created" body with three strings, Uid, Luid and Ltoken, printed in that
 * order.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LUser_Created : OWBody {
    public const string TYPE = "luser_created";
    public LUser_Created() : base("luser_created") { }
    public string Uid { get; set; }
    public string Luid { get; set; }
    public string Ltoken { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
        s.Append(", Luid=" + Luid);
        s.Append(", Ltoken=" + Ltoken);
    }
}
}
