/*
 * Defines the "owslot.getMachines" request, which has no fields; its empty ParamString adds no
 * text.
 */
using System.Text;

namespace Melnomex.Server.API.OWSlots {
public class OW_GetSlotMachinesRequest : OWBody {
    public const string TYPE = "owslot.getMachines";
    public OW_GetSlotMachinesRequest() : base("owslot.getMachines") { }
    public override void ParamString(StringBuilder s) {
    }
}
}
