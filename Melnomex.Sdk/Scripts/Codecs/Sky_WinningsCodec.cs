using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class Sky_WinningsCodec : CodecSupport
	{
		public const string WEEKLY = "weekly";
		public const string ALL_TIME = "allTime";
		
		public Sky_WinningsCodec() : base("sky.winnings", typeof(Sky_Winnings))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            Sky_Winnings targetObject = (Sky_Winnings) obj;
            
            // Both totals are optional ints. An object with neither value encodes to no keys,
            // while a zero is written.
            targetObject.Weekly = json.getInt(WEEKLY, false);
            targetObject.AllTime = json.getInt(ALL_TIME, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			Sky_Winnings targetObject = (Sky_Winnings) obj;

            if (targetObject.Weekly.HasValue) {
                json.putInt(WEEKLY, targetObject.Weekly);
            }
            if (targetObject.AllTime.HasValue) {
                json.putInt(ALL_TIME, targetObject.AllTime);
            }
		}
	}
}
