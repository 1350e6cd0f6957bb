namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// A request to get slot entries.
    /// </summary>
    public class SlotSelectorReq : Melnomex.Server.API.OWBody {
        public const string TYPE = "selector.getSlotEntries";

        public SlotSelectorReq() : 
                base("selector.getSlotEntries") {
        }

        /// <summary>
        /// No fields, so nothing is appended.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }
}
