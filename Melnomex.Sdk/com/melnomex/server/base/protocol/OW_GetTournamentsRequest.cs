/*
 * Defines the "tournament.tournaments?" request, which has no fields. Its type string differs from
 * the response's only by the trailing question mark.
 */
using System.Text;

namespace Melnomex.Server.API {
public class OW_GetTournamentsRequest : OWBody {
    public const string TYPE = "tournament.tournaments?";
    public OW_GetTournamentsRequest() : base("tournament.tournaments?") { }
    public override void ParamString(StringBuilder s) {
    }
}
}
