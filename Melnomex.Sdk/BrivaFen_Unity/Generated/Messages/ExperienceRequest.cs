using System.Text;

namespace Melnomex.Server.API {
    public class ExperienceRequest : OWBody {
        public const string TYPE = "getExperience";

        public ExperienceRequest() : base("getExperience") {

        }

        /// <summary>
        /// Writes nothing: the request carries no fields and no base call.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }

}
