using System.Text;

namespace Melnomex.Server.API {
    public class FB_GetEnabledStoriesReq : OWBody {
        public const string TYPE = "fb.getEnabledStories";

        public FB_GetEnabledStoriesReq() : base("fb.getEnabledStories") {

        }

        /// <summary>
        /// No fields and no base call, so nothing is appended.
        /// </summary>
        public override void ParamString(StringBuilder s) {
        }
    }

}
