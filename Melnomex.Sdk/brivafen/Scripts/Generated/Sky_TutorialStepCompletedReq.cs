/*
 * A message body of type "sky.tutorialStepCompletedReq", derived from RTPBody, with one string S.
 */
namespace Melnomex.Server.API.Sky {
    using System.Text;
    using Melnomex.Server.API;

    public class Sky_TutorialStepCompletedReq : Melnomex.Server.API.RTPBody {
        public const string TYPE = "sky.tutorialStepCompletedReq";

        public Sky_TutorialStepCompletedReq() : 
                base("sky.tutorialStepCompletedReq") {
        }

        /// <summary>
        /// Step name
        /// </summary>
        public string S {
            get;
            set;
        }

        /// <summary>
        /// The base class writes its part first and ", S=value" is added after it, so the base text
        /// always comes before S in the output.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", S=" + this.S);
        }
    }
}
