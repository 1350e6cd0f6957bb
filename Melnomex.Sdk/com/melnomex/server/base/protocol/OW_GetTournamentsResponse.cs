/*
 * Defines the "tournament.tournaments" body, which carries a Tournaments list printed through
 * ListToString.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class OW_GetTournamentsResponse : OWBody {
    public const string TYPE = "tournament.tournaments";
    public OW_GetTournamentsResponse() : base("tournament.tournaments") { }
    /// <summary>
    /// List&lt;object&gt; gives no element type, so nothing here fixes the shape of each entry.
    /// </summary>
    public List<object> Tournaments { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Tournaments=" + ListToString(Tournaments));
    }
}
}
