using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SmallPlayerCardGameRequestCodec : CodecSupport
	{
		public const string UID = "uid";
		public const string GAME = "game";

		public SmallPlayerCardGameRequestCodec() : base("getSmallPlayerCardGame", typeof(SmallPlayerCardGameRequest))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SmallPlayerCardGameRequest targetObject = (SmallPlayerCardGameRequest) obj;
            
            // Uid and Game are both read with true and always written. Unlike
            // getSmallPlayerCardCasino, which carries only uid, this request also carries game.
            targetObject.Uid = json.getString(UID, true);
            targetObject.Game = json.getString(GAME, true);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SmallPlayerCardGameRequest targetObject = (SmallPlayerCardGameRequest) obj;

            json.putString(UID, targetObject.Uid);
            json.putString(GAME, targetObject.Game);
		}
	}
}
