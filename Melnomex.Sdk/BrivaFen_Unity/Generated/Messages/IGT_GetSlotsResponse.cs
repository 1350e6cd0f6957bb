using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class IGT_GetSlotsResponse : OWBody {
        public const string TYPE = "igt_slots";

        public IGT_GetSlotsResponse() : base("igt_slots") {

        }
        
        public List<IGTSlotEntry> Slots { get; set; }
        
        /// <summary>
        /// Slots is formatted through OWObject.ListToString, not List.ToString.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Slots=" + OWObject.ListToString(Slots));
        }
    }

}
