using Melnomex.Server.API;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Sky
{
	public class Sky_TutorialStepCompletedResCodec : CodecSupport
	{
		
		public Sky_TutorialStepCompletedResCodec() : base("sky.tutorialStepCompletedRes", typeof(Sky_TutorialStepCompletedRes))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            // This message has no fields of its own. Decode handles only the RTPBody part and
            // keeps the source JSON.
            factory.decode(json, typeof(RTPBody), obj);
            Sky_TutorialStepCompletedRes targetObject = (Sky_TutorialStepCompletedRes) obj;
            
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			// The cast still throws InvalidCastException for an object of another type.
			Sky_TutorialStepCompletedRes targetObject = (Sky_TutorialStepCompletedRes) obj;
		}
	}
}
