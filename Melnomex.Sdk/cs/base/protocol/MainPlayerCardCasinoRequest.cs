/*
 * Defines the "getMainPlayerCardCasino" request, which names the player by Uid. The matching
 * response class uses the same string with "Res" added.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class MainPlayerCardCasinoRequest : OWBody {
    public const string TYPE = "getMainPlayerCardCasino";
    public MainPlayerCardCasinoRequest() : base("getMainPlayerCardCasino") { }
    public string Uid { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
    }
}
}
