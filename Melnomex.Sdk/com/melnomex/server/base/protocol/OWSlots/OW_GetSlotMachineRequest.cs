/*
 * Defines the "owslot.getMachine" request, which names one machine by Id. The plural
 * "owslot.getMachines" type belongs to a separate class.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API.OWSlots {
public class OW_GetSlotMachineRequest : OWBody {
    public const string TYPE = "owslot.getMachine";
    public OW_GetSlotMachineRequest() : base("owslot.getMachine") { }
    public string Id { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Id=" + Id);
    }
}
}
