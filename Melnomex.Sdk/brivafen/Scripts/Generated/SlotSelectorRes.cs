/*
 * A message body of type "selector.slotEntries" carrying a list of SlotEntry objects.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// A response to slot selector request
    /// </summary>
    public class SlotSelectorRes : Melnomex.Server.API.OWBody {
        public const string TYPE = "selector.slotEntries";

        public SlotSelectorRes() : 
                base("selector.slotEntries") {
        }

        public List<SlotEntry> List {
            get;
            set;
        }

        /// <summary>
        /// Formats the list with OWObject.ListToString as ", List=..." and writes no base text
        /// before it.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", List=" + OWObject.ListToString(this.List));
        }
    }
}
