/*
 * A message body of type "soc.getPMHistory" carrying one Uid string, which ParamString appends as
 * ", Uid=value", or ", Uid=" when it is null.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class SOC_GetPMHistoryReq : Melnomex.Server.API.OWBody {
        public const string TYPE = "soc.getPMHistory";

        public SOC_GetPMHistoryReq() : 
                base("soc.getPMHistory") {
        }

        public string Uid {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Uid=" + this.Uid);
        }
    }
}
