using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Payload object carried in GameResponse.Game; TYPE and the base literal must match.
    /// </summary>
    public class Game : OWObject {
        public const string TYPE = "game";

        public Game() : base("game") {

        }
        
        public string Id { get; set; }
        
        public string Name { get; set; }
        
        public Dictionary<string, object> Props { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Id=" + Id);
s.Append(", Name=" + Name);
s.Append(", Props=" + Props);
        }
    }

}
