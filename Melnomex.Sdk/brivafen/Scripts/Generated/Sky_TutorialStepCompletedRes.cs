/*
 * A message body of type "sky.tutorialStepCompletedRes" that adds no properties to RTPBody; its
 * ParamString only defers to the base, so its printed form is exactly the base one.
 */
namespace Melnomex.Server.API.Sky {
    using System.Text;
    using Melnomex.Server.API;

    public class Sky_TutorialStepCompletedRes : Melnomex.Server.API.RTPBody {
        public const string TYPE = "sky.tutorialStepCompletedRes";

        public Sky_TutorialStepCompletedRes() : 
                base("sky.tutorialStepCompletedRes") {
        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }
}
