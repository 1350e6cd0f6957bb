/*
 * Defines the "nicknameStatus" body with a single int State, which prints 0 when never set.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class NicknameStatusResponse : OWBody {
    public const string TYPE = "nicknameStatus";
    public NicknameStatusResponse() : base("nicknameStatus") { }
    public int State { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", State=" + State);
    }
}
}
