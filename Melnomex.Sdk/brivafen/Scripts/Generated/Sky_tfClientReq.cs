/*
 * A message body of type "sky.tfClientReq" carrying one dictionary, P, which ParamString appends
 * through the dictionary's ToString, with no base text written first.
 */
namespace Melnomex.Server.API.Sky {
    using System.Collections.Generic;
    using System.Text;
    using Melnomex.Server.API;

    public class Sky_tfClientReq : Melnomex.Server.API.OWBody {
        public const string TYPE = "sky.tfClientReq";

        public Sky_tfClientReq() : 
                base("sky.tfClientReq") {
        }

        public Dictionary<string, object> P {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", P=" + this.P);
        }
    }
}
