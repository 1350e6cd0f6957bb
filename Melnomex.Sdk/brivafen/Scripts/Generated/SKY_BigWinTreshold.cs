/*
 * A data object tagged "sky.tr" holding one dictionary, Values, which ParamString appends through
 * the dictionary's ToString, its type name, not its entries.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class SKY_BigWinTreshold : Melnomex.Server.API.OWObject {
        public const string TYPE = "sky.tr";

        public SKY_BigWinTreshold() : 
                base("sky.tr") {
        }

        public Dictionary<string, object> Values {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Values=" + this.Values);
        }
    }
}
