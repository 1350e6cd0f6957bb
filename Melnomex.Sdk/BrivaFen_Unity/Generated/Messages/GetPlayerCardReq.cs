using System.Text;

namespace Melnomex.Server.API {
    public class GetPlayerCardReq : RTPBody {
        public const string TYPE = "getPlayerCardReq";

        public GetPlayerCardReq() : base("getPlayerCardReq") {

        }
        
        public string Uid { get; set; }
        
        public string Game { get; set; }
        
        public string Type { get; set; }
        
        /// <summary>
        /// Base fields first, then Uid, Game and Type; this.Game is the string property.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Uid=" + Uid);
s.Append(", Game=" + this.Game);
s.Append(", Type=" + Type);
        }
    }

}
