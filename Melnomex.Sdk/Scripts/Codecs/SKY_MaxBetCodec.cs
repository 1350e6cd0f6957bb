using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SKY_MaxBetCodec : CodecSupport
	{
		public const string BET = "bet";
		public const string LEVEL = "level";
		
		public SKY_MaxBetCodec() : base("sky.mb", typeof(SKY_MaxBet))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SKY_MaxBet targetObject = (SKY_MaxBet) obj;
            
            // Both fields are non-nullable ints, so .Value throws InvalidOperationException if
            // either getter returns null. Encode always writes both.
            targetObject.Bet = json.getInt(BET, true).Value;
            targetObject.Level = json.getInt(LEVEL, true).Value;
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SKY_MaxBet targetObject = (SKY_MaxBet) obj;

            json.putInt(BET, targetObject.Bet);
            json.putInt(LEVEL, targetObject.Level);
		}
	}
}
