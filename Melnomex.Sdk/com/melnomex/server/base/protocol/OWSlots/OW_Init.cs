/*
 * Defines the "owslot.init" body, which has no fields; ParamString adds nothing.
 */
using System.Text;

namespace Melnomex.Server.API.OWSlots {
public class OW_Init : OWBody {
    public const string TYPE = "owslot.init";
    public OW_Init() : base("owslot.init") { }
    public override void ParamString(StringBuilder s) {
    }
}
}
