using Melnomex.Server.API;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Sky
{
	public class Sky_TutorialStepCompletedReqCodec : CodecSupport
	{
		public const string S = "s";
		
		public Sky_TutorialStepCompletedReqCodec() : base("sky.tutorialStepCompletedReq", typeof(Sky_TutorialStepCompletedReq))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            // The factory decodes the RTPBody part first, then S is read. Encode follows the same
            // order, writing into the same JsonObject.
            factory.decode(json, typeof(RTPBody), obj);
            Sky_TutorialStepCompletedReq targetObject = (Sky_TutorialStepCompletedReq) obj;
            
            targetObject.S = json.getString(S, true);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Sky_TutorialStepCompletedReq targetObject = (Sky_TutorialStepCompletedReq) obj;

            json.putString(S, targetObject.S);
		}
	}
}
