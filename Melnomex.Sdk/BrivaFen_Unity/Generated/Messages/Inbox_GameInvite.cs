using System.Text;

namespace Melnomex.Server.API {
    public class Inbox_GameInvite : Inbox_Message {
        public const string TYPE = "inbox.gi";

        public Inbox_GameInvite() : base("inbox.gi") {

        }
        
        public string G { get; set; }
        
        public string Gmid { get; set; }
        
        public string Gid { get; set; }
        
        public string Cp { get; set; }
        
        public string Copy { get; set; }
        
        /// <summary>
        /// Inbox_Message fields come first, then G, Gmid, Gid, Cp and Copy in this order; nulls
        /// print empty.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", G=" + G);
s.Append(", Gmid=" + Gmid);
s.Append(", Gid=" + Gid);
s.Append(", Cp=" + Cp);
s.Append(", Copy=" + Copy);
        }
    }

}
