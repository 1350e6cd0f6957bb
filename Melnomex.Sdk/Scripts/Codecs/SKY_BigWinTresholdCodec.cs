using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SKY_BigWinTresholdCodec : CodecSupport
	{
		public const string VALUES = "values";
		
		public SKY_BigWinTresholdCodec() : base("sky.tr", typeof(SKY_BigWinTreshold))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SKY_BigWinTreshold targetObject = (SKY_BigWinTreshold) obj;
            
            // The cast throws InvalidCastException unless "values" holds a Dictionary<string,
            // object>. A null value gives null Values, which encode writes back unchecked.
            targetObject.Values = (Dictionary<string, object>) json.get(VALUES, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SKY_BigWinTreshold targetObject = (SKY_BigWinTreshold) obj;

            json.put(VALUES, targetObject.Values);
		}
	}
}
