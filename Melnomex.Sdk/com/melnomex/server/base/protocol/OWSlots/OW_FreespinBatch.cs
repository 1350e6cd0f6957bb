/*
 * Defines the "owslot.fsb" object, an element of OW_FreeSpins.FreespinBatches, holding a count and
 * a string-keyed Extra dictionary of untyped values.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API.OWSlots {
public class OW_FreespinBatch : OWObject {
    public const string TYPE = "owslot.fsb";
    public OW_FreespinBatch() : base("owslot.fsb") { }
    public Dictionary<string, object> Extra { get; set; }
    /// <summary>
    /// A plain int, so it prints 0 when unset.
    /// </summary>
    public int Count { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Extra=" + Extra);
        s.Append(", Count=" + Count);
    }
}
}
