using System.Text;

namespace Melnomex.Server.API {
    public class GetMessageBundle : OWBody {
        public const string TYPE = "mb.get";

        public GetMessageBundle() : base("mb.get") {

        }
        
        public string Gid { get; set; }
        
        public string Language { get; set; }
        
        public string Country { get; set; }
        
        /// <summary>
        /// Payload field, separate from TYPE "mb.get" that names the message.
        /// </summary>
        public string Type { get; set; }
        
        /// <summary>
        /// No base call; four fields in fixed order.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Gid=" + Gid);
s.Append(", Language=" + Language);
s.Append(", Country=" + Country);
s.Append(", Type=" + Type);
        }
    }

}
