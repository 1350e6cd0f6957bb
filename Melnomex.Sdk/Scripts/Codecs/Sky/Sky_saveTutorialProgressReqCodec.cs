using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Sky
{
	public class Sky_saveTutorialProgressReqCodec : CodecSupport
	{
		public const string T = "t";
		public const string M = "m";
		public const string P = "p";
		
		public Sky_saveTutorialProgressReqCodec() : base("sky.saveTutorialProgressReq", typeof(Sky_saveTutorialProgressReq))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            Sky_saveTutorialProgressReq targetObject = (Sky_saveTutorialProgressReq) obj;
            
            // T and M are read with true and always written. P is read with false, cast to
            // Dictionary<string, object> (InvalidCastException on any other type), and written
            // even when null.
            targetObject.T = json.getString(T, true);
            targetObject.M = json.getString(M, true);
            targetObject.P = (Dictionary<string, object>) json.get(P, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			Sky_saveTutorialProgressReq targetObject = (Sky_saveTutorialProgressReq) obj;

            json.putString(T, targetObject.T);
            json.putString(M, targetObject.M);
            json.put(P, targetObject.P);
		}
	}
}
