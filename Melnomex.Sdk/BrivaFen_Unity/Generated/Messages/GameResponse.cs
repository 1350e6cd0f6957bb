using System.Text;

namespace Melnomex.Server.API {
    public class GameResponse : OWBody {
        public const string TYPE = "gameRes";

        public GameResponse() : base("gameRes") {

        }
        
        public Game Game { get; set; }
        
        public override void ParamString(StringBuilder s) {
            // Property and type are both named Game; this. selects the property.
            s.Append(", Game=" + this.Game);
        }
    }

}
