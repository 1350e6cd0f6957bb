using System.Text;

namespace Melnomex.Server.API {
    public class GetPlayerCardRes : RTPBody {
        public const string TYPE = "getPlayerCardRes";

        public GetPlayerCardRes() : base("getPlayerCardRes") {

        }
        
        public string Type { get; set; }
        
        public PlayerCard Card { get; set; }
        
        /// <summary>
        /// Card is appended via PlayerCard's own ToString after base fields and Type.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Type=" + Type);
s.Append(", Card=" + Card);
        }
    }

}
