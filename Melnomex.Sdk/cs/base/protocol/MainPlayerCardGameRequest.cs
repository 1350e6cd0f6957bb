/*
 * Defines the "getMainPlayerCardGame" request, which adds a Game string to the Uid that the
 * casino-card request carries on its own.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class MainPlayerCardGameRequest : OWBody {
    public const string TYPE = "getMainPlayerCardGame";
    public MainPlayerCardGameRequest() : base("getMainPlayerCardGame") { }
    public string Uid { get; set; }
    public string Game { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
        s.Append(", Game=" + Game);
    }
}
}
