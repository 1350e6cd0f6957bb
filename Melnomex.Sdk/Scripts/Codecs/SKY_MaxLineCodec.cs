using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SKY_MaxLineCodec : CodecSupport
	{
		public const string LINE = "line";
		public const string LEVEL = "level";
		
		public SKY_MaxLineCodec() : base("sky.ml", typeof(SKY_MaxLine))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SKY_MaxLine targetObject = (SKY_MaxLine) obj;
            
            // Line and Level are non-nullable ints. .Value throws InvalidOperationException when
            // the getter returns null, and encode always writes both keys.
            targetObject.Line = json.getInt(LINE, true).Value;
            targetObject.Level = json.getInt(LEVEL, true).Value;
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SKY_MaxLine targetObject = (SKY_MaxLine) obj;

            json.putInt(LINE, targetObject.Line);
            json.putInt(LEVEL, targetObject.Level);
		}
	}
}
