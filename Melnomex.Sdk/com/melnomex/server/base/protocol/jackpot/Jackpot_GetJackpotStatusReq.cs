/*
 * Defines the "jackpot.getJackpotStatusReq" request, which has no fields, in the
 * Melnomex.Server.API.Jackpot namespace; ParamString adds nothing.
 */
using System.Text;

namespace Melnomex.Server.API.Jackpot {
public class Jackpot_GetJackpotStatusReq : OWBody {
    public const string TYPE = "jackpot.getJackpotStatusReq";
    public Jackpot_GetJackpotStatusReq() : base("jackpot.getJackpotStatusReq") { }
    public override void ParamString(StringBuilder s) {
    }
}
}
