/*
 * Defines the "owslot.fs" object: a Count, a BetPer value and a list of OW_FreespinBatch entries,
 * all three written by ParamString.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API.OWSlots {
public class OW_FreeSpins : OWObject {
    public const string TYPE = "owslot.fs";
    public OW_FreeSpins() : base("owslot.fs") { }
    /// <summary>
    /// Count and BetPer are plain ints, so an unset one prints as 0.
    /// </summary>
    public int Count { get; set; }
    public int BetPer { get; set; }
    public List<OW_FreespinBatch> FreespinBatches { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Count=" + Count);
        s.Append(", BetPer=" + BetPer);
        s.Append(", FreespinBatches=" + ListToString(FreespinBatches));
    }
}
}
