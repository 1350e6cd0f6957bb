using System.Text;

namespace Melnomex.Server.API {
    public class Goodbye : RTPBody {
        public const string TYPE = "r.goodbye";

        /// <summary>
        /// Keep the literal equal to TYPE; the constructor repeats it.
        /// </summary>
        public Goodbye() : base("r.goodbye") {

        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
