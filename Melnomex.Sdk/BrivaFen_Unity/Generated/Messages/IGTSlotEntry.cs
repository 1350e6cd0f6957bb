using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Element type of IGT_GetSlotsResponse.Slots; IsNew defaults to false when unset.
    /// </summary>
    public class IGTSlotEntry : OWObject {
        public const string TYPE = "igt_slotEntry";

        public IGTSlotEntry() : base("igt_slotEntry") {

        }
        
        public string Slot { get; set; }
        
        public bool IsNew { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Slot=" + Slot);
s.Append(", IsNew=" + IsNew);
        }
    }

}
