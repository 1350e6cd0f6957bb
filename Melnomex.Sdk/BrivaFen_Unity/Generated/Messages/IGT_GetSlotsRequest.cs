using System.Text;

namespace Melnomex.Server.API {
    public class IGT_GetSlotsRequest : OWBody {
        public const string TYPE = "igt_getSlots";

        public IGT_GetSlotsRequest() : base("igt_getSlots") {

        }

        /// <summary>
        /// No fields and no base call, so nothing is written.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }

}
