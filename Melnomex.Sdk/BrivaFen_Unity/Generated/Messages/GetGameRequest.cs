using System.Text;

namespace Melnomex.Server.API {
    public class GetGameRequest : OWBody {
        public const string TYPE = "getGame";

        public GetGameRequest() : base("getGame") {

        }
        
        /// <summary>
        /// A string here, while GameResponse.Game holds a Game object.
        /// </summary>
        public string Game { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Game=" + this.Game);
        }
    }

}
