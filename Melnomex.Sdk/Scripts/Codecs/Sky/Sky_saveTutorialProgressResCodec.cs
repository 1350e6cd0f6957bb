using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Sky
{
	public class Sky_saveTutorialProgressResCodec : CodecSupport
	{
		public const string RESULTS = "results";
		
		public Sky_saveTutorialProgressResCodec() : base("sky.saveTutorialProgressRes", typeof(Sky_saveTutorialProgressRes))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            Sky_saveTutorialProgressRes targetObject = (Sky_saveTutorialProgressRes) obj;
            
            // The cast throws InvalidCastException unless "results" holds a Dictionary<string,
            // object>. A null value yields null Results, which encode still writes.
            targetObject.Results = (Dictionary<string, object>) json.get(RESULTS, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			Sky_saveTutorialProgressRes targetObject = (Sky_saveTutorialProgressRes) obj;

            json.put(RESULTS, targetObject.Results);
		}
	}
}
