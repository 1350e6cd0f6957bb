/*
 * Defines the "jackpot.getJackpotStatusRes" body, holding a list of Jackpot_JackpotDef entries
 * rendered through ListToString.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API.Jackpot {
public class Jackpot_GetJackpotStatusRes : OWBody {
    public const string TYPE = "jackpot.getJackpotStatusRes";
    public Jackpot_GetJackpotStatusRes() : base("jackpot.getJackpotStatusRes") { }
    /// <summary>
    /// Jackpot_JackpotDef is declared in the parent namespace Melnomex.Server.API, so it resolves
    /// here without an extra using.
    /// </summary>
    public List<Jackpot_JackpotDef> Jackpots { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Jackpots=" + ListToString(Jackpots));
    }
}
}
