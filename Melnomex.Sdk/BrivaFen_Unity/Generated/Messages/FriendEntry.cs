using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class FriendEntry : OWObject {
        public const string TYPE = "pres.t.FriendEntry";

        public FriendEntry() : base("pres.t.FriendEntry") {

        }
        
        public string Game { get; set; }
        
        public string Gid { get; set; }
        
        public Dictionary<string, object> Props { get; set; }
        
        public override void ParamString(StringBuilder s) {
            // this.Game names the string property, not the Game class in this namespace.
            s.Append(", Game=" + this.Game);
s.Append(", Gid=" + Gid);
// Props uses Dictionary's own ToString.
s.Append(", Props=" + Props);
        }
    }

}
