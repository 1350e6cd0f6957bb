/*
 * Defines the "jackpotDef" object for one jackpot: Smid, initial cash, percent, spins, amount and
 * a LastUpdated long. ParamString writes all six. It sits in Melnomex.Server.API rather than the
 * Jackpot namespace.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Jackpot_JackpotDef : OWObject {
    public const string TYPE = "jackpotDef";
    public Jackpot_JackpotDef() : base("jackpotDef") { }
    public string Smid { get; set; }
    public int InitialCash { get; set; }
    /// <summary>
    /// Percent and Amount are strings while InitialCash and Spins are ints, so arithmetic on them
    /// needs parsing first.
    /// </summary>
    public string Percent { get; set; }
    public int Spins { get; set; }
    public string Amount { get; set; }
    public long LastUpdated { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Smid=" + Smid);
        s.Append(", InitialCash=" + InitialCash);
        s.Append(", Percent=" + Percent);
        s.Append(", Spins=" + Spins);
        s.Append(", Amount=" + Amount);
        s.Append(", LastUpdated=" + LastUpdated);
    }
}
}
