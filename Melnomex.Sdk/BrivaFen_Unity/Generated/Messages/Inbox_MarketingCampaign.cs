using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_MarketingCampaign : Inbox_Message {
        public const string TYPE = "inbox.mc";

        public Inbox_MarketingCampaign() : base("inbox.mc") {

        }
        
        public string Ti { get; set; }
        
        public string Im { get; set; }
        
        public string Dl { get; set; }
        
        /// <summary>
        /// Base Inbox_Message fields first, then Ti, Im and Dl; null strings print empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Ti=" + Ti);
s.Append(", Im=" + Im);
s.Append(", Dl=" + Dl);
        }
    }

}
