using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Sky
{
	public class Sky_tfClientResCodec : CodecSupport
	{
		public const string RESULTS = "results";
		public const string VALID = "valid";
		public const string BONUS_GAME_ROUND = "bonusGameRound";
		public const string BONUS_GAME_RESULT = "bonusGameResult";
		
		public Sky_tfClientResCodec() : base("sky.tfClientRes", typeof(Sky_tfClientRes))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            // The factory handles the User_BalanceUpdatedBase part first, in both decode and
            // encode, so its keys and the ones below share one JsonObject.
            factory.decode(json, typeof(User_BalanceUpdatedBase), obj);
            Sky_tfClientRes targetObject = (Sky_tfClientRes) obj;
            
            targetObject.Results = (Dictionary<string, object>) json.get(RESULTS, false);
            // Valid is a string, not a bool. It is read with true and always written.
            targetObject.Valid = json.getString(VALID, true);
            // The two bonus values are optional longs. Encode leaves them out when they have no
            // value, but zero is still written.
            targetObject.BonusGameRound = json.getLong(BONUS_GAME_ROUND, false);
            targetObject.BonusGameResult = json.getLong(BONUS_GAME_RESULT, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			factory.encode(obj, typeof(User_BalanceUpdatedBase), json);
			Sky_tfClientRes targetObject = (Sky_tfClientRes) obj;

            json.put(RESULTS, targetObject.Results);
            json.putString(VALID, targetObject.Valid);
            if (targetObject.BonusGameRound.HasValue) {
                json.putLong(BONUS_GAME_ROUND, targetObject.BonusGameRound);
            }
            if (targetObject.BonusGameResult.HasValue) {
                json.putLong(BONUS_GAME_RESULT, targetObject.BonusGameResult);
            }
		}
	}
}
